using System.Collections.Generic;
using Parameter;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Pool of towers, one prefab per tower id (listTowerPrefab[id]). A tower handed out is ready
	/// to be placed: BuyTower on, the tower and its attack off, its size shown.
	/// </summary>
	public class SpawnTower : MonoBehaviour
	{
		public List<GameObject> listTowerPrefab = new List<GameObject> ();

		private List<List<TowerController>> pool = new List<List<TowerController>> ();

		public List<GameObject> tempList = new List<GameObject> ();

		public static SpawnTower Current { get; set; }

		private void Awake ()
		{
			Current = this;
			pool.Clear ();
			for (int i = 0; i < listTowerPrefab.Count; i++) {
				pool.Add (new List<TowerController> ());
			}
		}

		public TowerController Get (int id, int level)
		{
			TowerController tower;
			if (pool [id].Count == 0) {
				tower = Instantiate (listTowerPrefab [id]).GetComponent<TowerController> ();
				tempList.Add (tower.gameObject);
			} else {
				int index = pool [id].Count - 1;
				tower = pool [id] [index];
				pool [id].RemoveAt (index);
			}

			tower.transform.parent = transform;
			tower.tower = TowerParameter.Instance.GetTowerParameter (id, level);
			tower.enabled = false;
			tower.GetComponent<TowerAttackController> ().enabled = false;
			tower.ShowSize (true);
			tower.GetComponent<BuyTower> ().enabled = true;
			tower.gameObject.SetActive (true);
			return tower;
		}

		/// <summary>
		/// Towers of every level go back to the pool of their id.
		/// </summary>
		public void Push (TowerController tower, int id, int level)
		{
			tower.gameObject.SetActive (false);
			pool [id].Add (tower);
		}

		/// <summary>
		/// Returns every tower on the map, without refund.
		/// </summary>
		public void Reload ()
		{
			foreach (GameObject g in tempList) {
				if (g.activeSelf) {
					TowerController tower = g.GetComponent<TowerController> ();
					Push (tower, tower.tower.id, tower.tower.level);
				}
			}
		}
	}
}
