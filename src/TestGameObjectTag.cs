/*
 * At start, logs the level that GameObjectTag.BulletTagProcess reads from the sample tag
 * "bullet_0000".
 */
using UnityEngine;

public class TestGameObjectTag : MonoBehaviour
{
    void Start ()
    {
        Debug.Log( GameObjectTag.BulletTagProcess( "bullet_0000" ).level );
    }
	
	void Update ()
    {
		
	}
}
