/*
 * Shows a level's star rating by activating the first starNumber objects in starsOn and
 * deactivating the rest. For example, Init(2) with three entries activates two of them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WorldMap
{
	public class StarsGroupController : MonoBehaviour
	{
		[SerializeField]
		private List<GameObject> starsOn = new List<GameObject> ();

		[SerializeField]
		private List<GameObject> starsOff = new List<GameObject> ();

		public int starNumber = 1;

		public void Init (int starNumber)
		{
			this.starNumber = starNumber;
			Show ();
		}

		private void Show ()
		{
			for (int i = 0; i < starsOn.Count; i++) {
				if (i < starNumber)
					starsOn [i].SetActive (true);
				else
					starsOn [i].SetActive (false);
			}
		}
	}
}
