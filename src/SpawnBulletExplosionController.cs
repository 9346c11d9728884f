/*
 * Pools explosion effects with one list per prefab in effectExplosionsFrefab, built in Awake. An
 * effect's id is its index in that list, which matches the bullet id passed to GetExplosion.
 * GetExplosion pops a pooled effect or instantiates a new one recorded in tempList, then activates
 * it; effects push themselves back when their particles end.
 */
using UnityEngine;
using System.Collections.Generic;

using Gameplay;

public class SpawnBulletExplosionController : SingletonMonoBehaviour<SpawnBulletExplosionController> {
	
	public List<BulletExplosionController> effectExplosionsFrefab = new List<BulletExplosionController>();
	public List<List<BulletExplosionController>> poolEffectExplosion = new List<List<BulletExplosionController>>();

	
	public List<GameObject> tempList = new List<GameObject>();

	// Use this for initialization
	private void Awake()
	{
		poolEffectExplosion.Clear();
		for (int i = 0; i < effectExplosionsFrefab.Count; i++)
		{
			poolEffectExplosion.Add(new List<BulletExplosionController>());
		}
	}

	public GameObject GetExplosion(int id)
	{
		GameObject newEffect = null;
		if (id < poolEffectExplosion.Count)
		{
			if (poolEffectExplosion[id].Count == 0)
			{
				newEffect = GameObject.Instantiate(effectExplosionsFrefab[id].gameObject);
				newEffect.gameObject.transform.parent = this.transform;
				this.tempList.Add(newEffect);
			}
			else
			{
				int lastElement = poolEffectExplosion[id].Count - 1;
				newEffect = poolEffectExplosion[id][lastElement].gameObject;
				poolEffectExplosion[id].RemoveAt(lastElement);
			}
		}

		newEffect.gameObject.SetActive(true);
		return newEffect;
	}
	
	public void Push(BulletExplosionController effect)
	{
		// Ids beyond the prefab list are not pooled.
		if (effect.id < poolEffectExplosion.Count)
		{
			poolEffectExplosion[effect.id].Add(effect);
		}
	}

	
	public void ReInsertPool()
	{
		foreach (GameObject effect in tempList)
		{
			// Each still-active effect is pushed back and deactivated through its own ReturnPool.
			if (effect.activeSelf)
			{
				BulletExplosionController effectTemp = effect.GetComponent<BulletExplosionController>();
				effectTemp.ReturnPool();
			}
		}
	}
	
	public void Reload()
	{
		ReInsertPool();
	}
}
