/*
 * Pools explosion objects for reuse: one flat pool for aircraft rocket explosions, and one pool
 * for each tower id and level for bullet explosions. Get methods take the first pooled object, or
 * load a new one from Resources when the pool is empty. Push methods deactivate the object and
 * return it to its pool. Awake must run before any use, since it sets Current and builds the
 * id-by-level grid.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
	public class SpawnExplosion : MonoBehaviour
	{
		private List<GameObject> poolAirCraftRocketExplosion = new List<GameObject> ();
		private List<List<List<ExplosionController>>> poolBulletExplosion = new List<List<List <ExplosionController>>> ();

		public static SpawnExplosion Current { get; set; }

		void Awake ()
		{
			Current = this;
			poolBulletExplosion.Clear ();
			// The grid is sized once from GetNumberOfTower and GetNumberOfLevel; the ids and
			// levels passed to PushBulletExplosion must stay below these counts.
			for (int id = 0; id < Parameter.TowerParameter.Instance.GetNumberOfTower (); id++) {
				poolBulletExplosion.Add (new List <List<ExplosionController>> ());
				for (int level = 0; level < Parameter.TowerParameter.Instance.GetNumberOfLevel (); level++) {
					poolBulletExplosion [id].Add (new List<ExplosionController> ());
				}
			}
		}

		public void PushAirCraftRocketExplosion (GameObject explosion)
		{
			explosion.SetActive (false);
			poolAirCraftRocketExplosion.Add (explosion);
		}

		public GameObject GetAirCraftRocketExplosion ()
		{
			GameObject explosion = null;
			if (poolAirCraftRocketExplosion.Count > 0) {
				explosion = poolAirCraftRocketExplosion [0];
				poolAirCraftRocketExplosion.RemoveAt (0);
				// A reused explosion is reactivated here; a new instance comes back as the prefab
				// leaves it.
				explosion.SetActive (true);
			} else {
				string namePrefabRocketExplosion = GeneralVariable.PrefabName.Instance.GetAirCraftRocketExplosion ();
				explosion = Instantiate (Resources.Load (namePrefabRocketExplosion)) as GameObject;
			}
			return explosion;
		}

		public ExplosionController GetBulletExplosion (int id, int level)
		{
			ExplosionController explosion = null;
			// An id or level out of range returns null.
			if (id < Parameter.TowerParameter.Instance.GetNumberOfTower () && level < Parameter.TowerParameter.Instance.GetNumberOfLevel ()) {
				if (poolBulletExplosion [id] [level].Count == 0) {
					int explosionID = 0;
					if (id == 5) {
						explosionID = id - 5;
					}
					if (id == 0) {
						explosionID = id;
					}
					string namePrefabExplosion = GeneralVariable.PrefabName.Instance.GetExplosionPrefabName (explosionID);
					explosion = (Instantiate (Resources.Load (namePrefabExplosion)) as GameObject).GetComponent<ExplosionController> ();
				} else {
					// A reused bullet explosion comes back still inactive, as PushBulletExplosion
					// left it.
					explosion = poolBulletExplosion [id] [level] [0];
					poolBulletExplosion [id] [level].Remove (explosion);
				}
			}
			return explosion;
		}

		public void PushBulletExplosion (ExplosionController explosion, int id, int level)
		{
			explosion.gameObject.SetActive (false);
			poolBulletExplosion [id] [level].Add (explosion);
		}
	}
}
