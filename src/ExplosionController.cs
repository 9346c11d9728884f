/*
 * Destroys this object timeLife seconds after Start when timeLife is positive.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour
{
    public float timeLife = 5f;
    public void Start()
    {
        if (timeLife > 0)
        {
            Destroy(gameObject, timeLife);
        }

    }
}
