using UnityEngine;

public class TestReadDataWave : MonoBehaviour
{
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Starts wave 0 on the first SpawnEnemy found in the scene. Nothing in this class calls it.
    /// </summary>
    void StartWave0()
    {
        Gameplay.SpawnEnemy aSpawnEnemy = FindObjectOfType<Gameplay.SpawnEnemy>();
        aSpawnEnemy.StartWave( 0 );
    }

    void StartWave1()
    {
        Gameplay.SpawnEnemy aSpawnEnemy = FindObjectOfType<Gameplay.SpawnEnemy>();
        aSpawnEnemy.StartWave( 1 );
    }
}
