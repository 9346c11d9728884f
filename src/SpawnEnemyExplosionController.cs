/*
 * Pools enemy explosion effects in one shared list. Get reuses the most recently returned instance
 * or creates one from a random prefab, then parents it here and activates it. Push and Remove add
 * and drop pool entries, and Reload calls ReturnPool on each active instance it created.
 */
using UnityEngine;
using System.Collections.Generic;
using Gameplay;

public class SpawnEnemyExplosionController : SingletonMonoBehaviour<SpawnEnemyExplosionController>
{
    public List<EnemyExplosionController> effectExplosionsFrefab = new List<EnemyExplosionController>();
    public List<EnemyExplosionController> poolEffectExplosion = new List<EnemyExplosionController>();
    public List<GameObject> tempList = new List<GameObject>();



    public GameObject Get()
    {
        GameObject effectExplosion = null;
        // With no prefabs set, this logs an error and returns null.
        if (effectExplosionsFrefab.Count > 0)
        {
            if (poolEffectExplosion.Count == 0)
            {
                // The prefab is picked at random only when creating; a reused instance keeps the
                // prefab it came from.
                int idRandom = Random.Range(0, effectExplosionsFrefab.Count);
                effectExplosion = Instantiate(effectExplosionsFrefab[idRandom].gameObject);
                // Recorded so ReInsertPool can later find the instances that are still active.
                tempList.Add(effectExplosion);
            }
            else
            {
                int indexLastPool = poolEffectExplosion.Count - 1;
                effectExplosion = poolEffectExplosion[indexLastPool].gameObject;
                poolEffectExplosion.RemoveAt(indexLastPool);
            }
            effectExplosion.gameObject.transform.parent = transform;
            effectExplosion.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("Need add prefabs for pool!");
        }

        return effectExplosion;
    }
    internal void Remove(EnemyExplosionController enemyExplosionController)
    {
        poolEffectExplosion.Remove(enemyExplosionController);
    }

    public void Push(EnemyExplosionController effect)
    {

        poolEffectExplosion.Add(effect);
    }
    public void ReInsertPool()
    {
        foreach (GameObject g in tempList)
        {
            if (g.activeSelf)
            {
                EnemyExplosionController p = g.GetComponent<EnemyExplosionController>();
                p.ReturnPool();
            }
        }
    }
    public void Reload()
    {
        ReInsertPool();
    }
}
