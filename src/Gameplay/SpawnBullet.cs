/*
 * Pools bullets by tower id and level, with the pool sized from Parameter.TowerParameter in Awake,
 * and exposes the instance as Current. Get pops the last pooled bullet or instantiates a new
 * prefab, recording every instantiated bullet in tempList. Push deactivates a bullet and returns
 * it to its list after half a second, then starts its 60-second auto-destroy. ReInsertPool uses
 * tempList to send every still-active bullet back.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace Gameplay
{
	public class SpawnBullet : MonoBehaviour
	{

		public bool inUsed;
		
		/// <summary>
		/// [tower_id, tower_level, bullet_id]
		/// </summary>
		private List<List<List<BulletController>>> pool = new List<List<List<BulletController>>>();
		/// <summary>
		/// to recover when bullet exits
		/// </summary>
		public List<GameObject> tempList = new List<GameObject>();
		
		// static member
		public static SpawnBullet Current {get; set;}
		
		private void Awake() {
			Current = this;
			
			this.ResetPool();
		}
		
		private void ResetPool()
		{
			pool.Clear();
			for (int tower_child_count = 0; 
			     tower_child_count < Parameter.TowerParameter.Instance.GetNumberOfTower(); 
			     tower_child_count++)
			{
				pool.Add(new List<List<BulletController>>());
				
				for (int tower_level_child_count = 0;
				     tower_level_child_count < Parameter.TowerParameter.Instance.GetNumberOfLevel();
				     tower_level_child_count++)
				{
					pool[tower_child_count].Add(new List<BulletController>());
				}
			}
		}

		public BulletController Get(int id, int level)
		{
			inUsed = true;
			BulletController bullet = null;

			if (id < Parameter.TowerParameter.Instance.GetNumberOfTower() &&
			    level < Parameter.TowerParameter.Instance.GetNumberOfLevel())
			{
				// An empty list means a new bullet is loaded from Resources under the prefab name
				// for this id and level.
				if(pool[id][level].Count == 0)
				{
					string prefabName = GeneralVariable.PrefabName.Instance.GetBulletPrefabName(id, level);
					bullet = (Instantiate(Resources.Load(prefabName)) as GameObject).GetComponent<BulletController>();
					tempList.Add(bullet.gameObject);
				}
				else
				{
					// Get from Pool
					int lastElement = pool[id][level].Count - 1;
					bullet = pool[id][level][lastElement];
					pool[id][level].RemoveAt(lastElement);
					// Cancels the pending destroy that Push started when the bullet entered the
					// pool.
					bullet.StopAutoDestroy();
				}
			}

			inUsed = false;
			bullet.gameObject.transform.parent = this.transform;
			bullet.inPool = false;
			return bullet;
		}
		
		public void Push(BulletController bullet, int id, int level)
		{
			StartCoroutine(IEPushBullet(bullet, id, level));
		}

		public IEnumerator IEPushBullet(BulletController bullet, int id, int level)
		{
			DG.Tweening.ShortcutExtensions.DOKill(bullet.transform, false);
			bullet.gameObject.SetActive(false);
			// During this wait the bullet is inactive but not yet in its list, so Get cannot hand
			// it out.
			yield return new WaitForSeconds(0.5f);
			
			pool[id][level].Add(bullet);
			bullet.inPool = true;
			bullet.StartAutoDestroy();
		}

		public void Clear()
		{
			pool.Clear();
		}

		public void Remove(BulletController bullet)
		{
			// Called from BulletController.DestroyMe, so the pool list and tempList drop the
			// bullet before its object is destroyed.
			pool[bullet.id][bullet.level].Remove(bullet);
			tempList.Remove(bullet.gameObject);
		}
		
		public void ReInsertPool()
		{
			foreach (GameObject bulletObject in this.tempList)
			{
				if (bulletObject.activeSelf)
				{
					BulletController bullet = bulletObject.GetComponent<BulletController>();
					bullet.ReturnPool();
				}
			}
		}
		
		public void Reload()
		{
			this.ReInsertPool();
		}
	}
}
