/*
 * Drives one weapon button on the level map and reflects its lock state. When the weapon is
 * unlocked, a click sends a copy of its icon to the special weapon slot, or calls that copy back
 * if the weapon is already selected. The choice is stored in PlayerPrefs per weapon id and
 * replayed by AutoSelect during Init. The slot calls OnReturnComplete once the copy has flown
 * back.
 */
using UnityEngine;
using DG.Tweening;

namespace WorldMap
{
	public class SelectWeaponButtonController : ButtonController
	{
		private const string KEY_AUTO_SELECT_WEAPON = "KEY_AUTO_SELECT_WEAPON";
		private const int UnSelectValue = -1;
		public int id;
		public GameObject icon;
		public GameObject lockIcon;
		private Color normalColor = Color.white;
		/// <summary>
		/// This semi-transparent tint is used both for the selected look and for locked buttons.
		/// </summary>
		private Color selectedColor = new Color (1.0f, 1.0f, 1.0f, 0.3f);
		private bool selected;
		private bool isUnlock;

		private void Start ()
		{
			Init ();
		}

		public void Init ()
		{
			CheckLockStatus ();

			if (isUnlock)
				AutoSelect ();
		}

		public override void OnClick ()
		{
			base.OnClick ();

			// A locked weapon opens the shop confirmation instead of being selected.
			if (!isUnlock) {
				SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.confirmOpenShopPoppupController.Open ();
				return;
			}

			if (selected) {
				GetBack ();
			} else if (!SingletonMonoBehaviour<MapLevelGroupManager>.Instance.specialWeaponSelectedButtonController.GetSelectedStatus ()) {
				SelectWeapon ();
			}
		}

		private void SelectWeapon ()
		{
			// The copy, not the icon itself, flies to the slot. The original stays dimmed here
			// until the copy returns.
			Transform iconCopy = GameObject.Instantiate (icon.transform);
			iconCopy.transform.position = icon.transform.position;
			iconCopy.transform.parent = icon.transform.parent;
			iconCopy.transform.localScale = icon.transform.localScale;

			SingletonMonoBehaviour<MapLevelGroupManager>.Instance.specialWeaponSelectedButtonController.OnSelected (iconCopy, transform, id);
			SelectedView ();
			selected = true;
			Gameplay.GameData.Instance.WeaponId = id;

			// The id itself is stored as the selected marker. Any value of 0 or more, including id
			// 0, counts as selected, and -1 counts as not selected.
			PlayerPrefs.SetInt (KEY_AUTO_SELECT_WEAPON + id, id);

			ButtonEffectInOut ();
		}

		private void GetBack ()
		{
			selected = false;
			SingletonMonoBehaviour<MapLevelGroupManager>.Instance.specialWeaponSelectedButtonController.OnClick ();

			PlayerPrefs.SetInt (KEY_AUTO_SELECT_WEAPON + id, UnSelectValue);
		}

		public void SelectedView ()
		{
			icon.GetComponent<UISprite> ().color = selectedColor;
		}

		public void NormalView ()
		{
			icon.GetComponent<UISprite> ().color = normalColor;
		}

		public void OnReturnComplete ()
		{
			NormalView ();
			this.transform.DOKill ();
			ButtonEffectOutIn ();
			selected = false;
		}

		private void AutoSelect ()
		{
			int autoSelectStatus = UnSelectValue;
			autoSelectStatus = PlayerPrefs.GetInt (KEY_AUTO_SELECT_WEAPON + id, UnSelectValue);

			if (autoSelectStatus >= 0) {
				float deltaTime = 0.15f;
				// A delay of 9 * 0.15 gives 1.35 seconds. Invoke finds OnClick by its name.
				float invokeTime = 9 * deltaTime;
				Invoke ("OnClick", invokeTime);
			}
		}

		private void CheckLockStatus ()
		{
			isUnlock = Middle.MiddleDelivery.Instance.GetUnlockWeaponStatus (id);

			if (Singleton<TestConfig>.Instance.UnlockAllWeapons) {
				isUnlock = true;
			}

			if (isUnlock) {
				NormalView ();
				Unlocked ();
			} else {
				SelectedView ();
				Locked ();
			}
		}

		private void Locked ()
		{
			if (null != lockIcon)
				lockIcon.SetActive (true);
		}

		private void Unlocked ()
		{
			if (null != lockIcon)
				lockIcon.SetActive (false);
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
