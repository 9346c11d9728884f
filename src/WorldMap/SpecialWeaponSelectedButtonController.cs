/*
 * Acts as the special weapon slot. SelectWeaponButtonController hands it an icon copy, which it
 * reparents, scales to 0.6 and moves onto the slot. Clicking the slot sends the copy back to its
 * source button and then destroys it. The slot enables the start button when a weapon lands and
 * the tower slots are full, and disables it when the weapon leaves.
 */
using UnityEngine;
using DG.Tweening;

namespace WorldMap
{
	public class SpecialWeaponSelectedButtonController : ButtonController
	{
		public int idWeaponSelected;
		private Transform weaponIcon;
		private Transform weaponParrent;
		private bool selected;

		[SerializeField]
		private GameObject label;
		private Vector3 iconPos = Vector3.zero;
		private Vector3 iconScale = Vector3.one;
		private float deltaTime = 0.2f;

		private void Start ()
		{
			// These are the world position and scale that Get tweens the icon copy to.
			iconPos = this.transform.position;
			iconScale = Vector3.one * 0.6f;
		}

		public override void OnClick ()
		{
			base.OnClick ();

			if (selected) {
				Leave ();
			}
		}

		public void OnSelected (Transform weaponIcon, Transform weaponParrent, int idWeaponSelected)
		{
			this.weaponIcon = weaponIcon;
			this.weaponParrent = weaponParrent;

			Get ();
			selected = true;
			label.SetActive (false);

			if (SingletonMonoBehaviour<MapLevelGroupManager>.Instance.towerSlectedGroupController.fullSlot)
				SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.EnableStartButton (true);
			else
				SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.EnableStartButton (false);
		}

		private void Get ()
		{
			weaponIcon.parent = this.transform;
			weaponIcon.DOKill ();
			weaponIcon.DOScale (iconScale, deltaTime);
			weaponIcon.DOMove (iconPos, deltaTime).OnComplete (OnSelectedComplete);
		}

		private void Leave ()
		{
			selected = false;
			label.SetActive (true);
			weaponIcon.DOKill ();
			// Locals are captured so the completion callback acts on this icon and button, even if
			// OnSelected replaces the fields before the move finishes.
			Transform icon = weaponIcon, parrent = weaponParrent;
			weaponIcon.DOMove (weaponParrent.transform.position, deltaTime).OnComplete (() => OnMoveParrentComplete (icon, parrent));
			SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.EnableStartButton (false);

			ButtonEffectInOut ();
		}

		private void OnMoveParrentComplete (Transform weaponIcon, Transform weaponParrent)
		{
			// This lets the source button restore its normal tint and its selected flag before the
			// copy is destroyed.
			weaponParrent.GetComponent<SelectWeaponButtonController> ().OnReturnComplete ();
			Destroy (weaponIcon.gameObject);
		}

		public bool GetSelectedStatus ()
		{
			return selected;
		}

		private void OnSelectedComplete ()
		{
			this.transform.DOKill ();
			ButtonEffectOutIn ();
		}

		private void ButtonEffectOutIn ()
		{
			Sequence seq = DOTween.Sequence ();
			seq.Append (transform.DOScale (1.2f, 0.1f));
			seq.Append (transform.DOScale (1.0f, 0.1f));
		}

		private void ButtonEffectInOut ()
		{
			Sequence seq = DOTween.Sequence ();
			seq.Append (transform.DOScale (0.8f, 0.1f));
			seq.Append (transform.DOScale (1.0f, 0.1f));
		}
	}
}
