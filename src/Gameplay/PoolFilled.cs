/*
 * Lends out build fill bars, reusing pooled ones before making new ones from prefabFilled; Push
 * hides a bar and stacks it, and Reload pushes back each one still shown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Pool of the fill bars that show a tower being built.
	/// </summary>
	public class PoolFilled : SingletonMonoBehaviour<PoolFilled>
	{
		[SerializeField] private BuildTowerFilled prefabFilled;

		private List<BuildTowerFilled> pool = new List<BuildTowerFilled> ();
		/// <summary>
		/// Every bar ever made, pooled or not, so Reload can find those still shown.
		/// </summary>
		private List<BuildTowerFilled> tempList = new List<BuildTowerFilled> ();

		public BuildTowerFilled Get ()
		{
			BuildTowerFilled filled;
			if (pool.Count == 0) {
				filled = Instantiate (prefabFilled.gameObject).GetComponent<BuildTowerFilled> ();
				filled.transform.parent = transform;
				tempList.Add (filled);
			} else {
				// Taking the last entry keeps RemoveAt from shifting the list.
				int index = pool.Count - 1;
				filled = pool [index];
				pool.RemoveAt (index);
			}
			filled.gameObject.SetActive (true);
			return filled;
		}

		public void Push (BuildTowerFilled filled)
		{
			filled.gameObject.SetActive (false);
			pool.Add (filled);
		}

		/// <summary>
		/// Returns every fill bar still shown.
		/// </summary>
		public void Reload ()
		{
			foreach (BuildTowerFilled filled in tempList) {
				// Bars already pushed are inactive, so this keeps them from entering the pool
				// twice.
				if (filled.gameObject.activeSelf) {
					Push (filled);
				}
			}
		}
	}
}
