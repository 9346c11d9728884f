using System.Collections;
using System.Collections.Generic;
using Parameter;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	/// <summary>
	/// The special weapon chosen on the world map. Pressed while ready, it is dragged over the map
	/// with its range shown; where it is released it strikes after its delay, hurting and slowing
	/// every enemy in range, and the cooldown ring starts.
	/// </summary>
	public class WeaponChooseController : MonoBehaviour
	{
		public List<Sprite> listIconSprite = new List<Sprite> ();

		[SerializeField] private Image icon;

		private int weaponId;
		private Vector3 position;

		public static WeaponChooseController Current { get; set; }

		private SpecialWeaponCycle specialWeaponCycle {
			get {
				return GameplayManager.Current.specialWeaponCycle;
			}
		}

		private TowerRangeController range {
			get {
				return GameplayManager.Current.towerRange.GetComponent<TowerRangeController> ();
			}
		}

		private void Awake ()
		{
			Current = this;
		}

		private void Start ()
		{
			weaponId = GameData.Instance.WeaponId;
			icon.sprite = listIconSprite [weaponId];

			// The ring is made by GameplayManager and laid over this icon.
			specialWeaponCycle.transform.parent = transform;
			specialWeaponCycle.transform.localPosition = Vector3.zero;
			specialWeaponCycle.transform.localScale = Vector3.one;
		}

		private void OnMouseDown ()
		{
			if (!GameData.Instance.IsGameOver && !GameData.Instance.IsBuying && specialWeaponCycle.IsReady) {
				GameData.Instance.IsMovingSpecialWeapon = true;
				range.tower = gameObject;
				range.SetRangeAttackMax (WeaponParameter.Instance.GetWeaponRange (weaponId) / 100f);
				range.SetRangeAttackMin (0);
				position = MouseWorldPosition ();
				range.transform.position = position;
			}
		}

		private void Update ()
		{
			if (!GameData.Instance.IsMovingSpecialWeapon) {
				return;
			}

			if (Input.GetMouseButton (0)) {
				position = MouseWorldPosition ();
				range.transform.position = position;
			} else if (Input.GetMouseButtonUp (0)) {
				Drop ();
			}
		}

		private void Drop ()
		{
			GameData.Instance.IsMovingSpecialWeapon = false;
			range.HideRange (gameObject);
			StartCoroutine (Strike (position));
			specialWeaponCycle.Run (WeaponParameter.Instance.GetWeaponCooldownTime (weaponId) / 1000f);
		}

		/// <summary>
		/// Times are in milliseconds and the range in hundredths of a world unit. The slow percent
		/// is the speed left to the enemies, held for the activation time.
		/// </summary>
		private IEnumerator Strike (Vector3 position)
		{
			yield return new WaitForSeconds (WeaponParameter.Instance.GetWeaponBeforeActiveTime (weaponId) / 1000f);

			GameObject effect = SingletonMonoBehaviour<SpawnSpecialWeaponEffectController>.Instance.Get (weaponId);
			effect.transform.position = position;

			float aoe = WeaponParameter.Instance.GetWeaponRange (weaponId) / 100f;
			int damage = WeaponParameter.Instance.GetWeaponDamage (weaponId);
			int slowPercent = WeaponParameter.Instance.GetWeaponSlowPercent (weaponId);
			int slowTime = WeaponParameter.Instance.GetWeaponActivationTime (weaponId);
			foreach (EnemyController enemy in new List<EnemyController> (GameData.Instance.listActiveEnemy)) {
				if (Vector2.Distance (enemy.transform.position, position) <= aoe) {
					enemy.DecreaseHealth (damage, slowPercent, slowTime);
				}
			}
		}

		public void Reload ()
		{
			StopAllCoroutines ();
			GameData.Instance.IsMovingSpecialWeapon = false;
			range.HideRange (gameObject);
		}

		private Vector3 MouseWorldPosition ()
		{
			Vector3 cameraPosition = Camera.main.transform.position;
			Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f - cameraPosition.z);
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint (mousePosition);
			worldPosition.z = 0f;
			return worldPosition;
		}
	}
}
