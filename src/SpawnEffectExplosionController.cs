/*
 * Pools explosion effects per prefab index. GetExplosion hands out the oldest returned instance
 * for an index or makes a new one, and Push puts instances back. Reload calls ReturnPool on each
 * still-active instance it created, which pushes that instance under its own id.
 */
using UnityEngine;
using System.Collections.Generic;
using Gameplay;

public class SpawnEffectExplosionController : SingletonMonoBehaviour<SpawnEffectExplosionController>
{
    public List<PoolMemberEffectExplosionController> effectExplosionsFrefab = new List<PoolMemberEffectExplosionController>();
    /// <summary>
    /// Inner list i holds returned instances of prefab i; Awake builds one per prefab.
    /// </summary>
    public List<List<PoolMemberEffectExplosionController>> poolEffectExplosion = new List<List<PoolMemberEffectExplosionController>>();
    public List<GameObject> tempList = new List<GameObject>();
    void Awake()
    {
        poolEffectExplosion.Clear();
        for (int i = 0; i < effectExplosionsFrefab.Count; ++i)
        {
            poolEffectExplosion.Add(new List<PoolMemberEffectExplosionController>());
        }
    }

    public GameObject GetExplosion(int id)
    {
        GameObject effectExplosion = null;
        if (id < poolEffectExplosion.Count)
        {
            if (poolEffectExplosion[id].Count == 0)
            {
                effectExplosion = Instantiate(effectExplosionsFrefab[id].gameObject);
                effectExplosion.gameObject.transform.parent = transform;
                if (!tempList.Contains(effectExplosion))
                {
                    tempList.Add(effectExplosion);
                }
            }
            else
            {
                // Takes from the front, so instances are reused in the order they were returned; a
                // reused instance keeps its current parent.
                effectExplosion = poolEffectExplosion[id][0].gameObject;
               poolEffectExplosion[id].RemoveAt(0);
            }
        }
        effectExplosion.gameObject.SetActive(true);
        return effectExplosion;
    }

    public void Push(PoolMemberEffectExplosionController effect,int id)
    {

        if (id < poolEffectExplosion.Count)
        {
            // Push leaves the object active, and the id must match the prefab index the object
            // came from.
            poolEffectExplosion[id].Add(effect);
        }
    }



    public void ReInsertPool()
    {
        foreach (GameObject g in tempList)
        {
            if (g.activeSelf)
            {
                PoolMemberEffectExplosionController p = g.GetComponent<PoolMemberEffectExplosionController>();
                p.ReturnPool();
            }
        }
    }




    public void Reload()
    {
        ReInsertPool();
    }
}
