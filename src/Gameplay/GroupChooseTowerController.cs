/*
 * On Start, reads the selected tower ids from GameData and gives each listed chooser the id at its
 * own index. The Add context-menu command rebuilds that list from the direct children in hierarchy
 * order.
 */
using Gameplay;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace Gameplay
{
	public class GroupChooseTowerController : MonoBehaviour
	{
		[SerializeField]
		private bool runExecute;

		public List<TowerChooseController> lstTowerChooseController = new List<TowerChooseController> ();
		private List<int> towerIdsSelected = new List<int> ();

		public GroupChooseTowerController()
		{
		}

		private void Start ()
		{
			InitListTowerIdsSelected ();
			InitListTowerChoseController ();
		}

		private void InitListTowerIdsSelected ()
		{
			towerIdsSelected = GameData.Instance.towerIdsSelected;
		}

		private void InitListTowerChoseController ()
		{
			for (int i = 0; i < lstTowerChooseController.Count; i++) {
				// towerIdsSelected needs at least as many entries as lstTowerChooseController,
				// since element i is read for chooser i.
				lstTowerChooseController [i].GetComponent<TowerChooseController> ().Init (towerIdsSelected [i]);
			}
		}

		[ContextMenu("Add")]
		private void Add ()
		{
			lstTowerChooseController.Clear ();
			foreach (Transform t in transform) {
				lstTowerChooseController.Add (t.gameObject.GetComponent<TowerChooseController> ());
			}
		}
	}
}
