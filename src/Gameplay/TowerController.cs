using Parameter;
using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// A placed tower. It is built over the tower's buildTime with a fill bar from PoolFilled, then
	/// attacks through TowerAttackController. A tap chooses it: the upgrade popup and its range are
	/// shown. Its hellfire multiplies the damage for hellfireTime seconds, then reloads over the
	/// tower's hellfireReload.
	/// </summary>
	public class TowerController : MonoBehaviour
	{
		public Tower tower = new Tower ();
		public Transform gun;
		public DamageViewType damageViewType;
		public int priceNextLevel;

		[SerializeField] private HellfireController hellfireController;
		[SerializeField] private float hellfireTime = 5f;
		[SerializeField] private int hellfireDamagePercent = 200;

		private bool isBuilding;
		private float buildCountTime;
		private BuildTowerFilled buildTowerFilled;
		private float hellfireReloadTime;
		private float hellfireRunTime;

		private TowerAttackController towerAttackController;
		private TowerSoundController towerSoundController;
		private SpriteRenderer sizeSprite;

		private TowerRangeController towerRangeController {
			get {
				return GameplayManager.Current.towerRange.GetComponent<TowerRangeController> ();
			}
		}

		private void Awake ()
		{
			towerAttackController = GetComponent<TowerAttackController> ();
			towerSoundController = GetComponent<TowerSoundController> ();
			sizeSprite = GetComponent<SpriteRenderer> ();
		}

		private void Update ()
		{
			UpdateBuild ();
			UpdateHellFire ();
			UpdateSize ();
		}

		/// <summary>
		/// Pays the price of the level and builds it; the attack stops until the build is done.
		/// </summary>
		public void StartBuild (int id, int level)
		{
			tower = TowerParameter.Instance.GetTowerParameter (id, level);
			priceNextLevel = TowerParameter.Instance.GetPrice (id, level + 1);
			GameData.Instance.Money -= tower.price;

			ShowSize (false);
			towerAttackController.enabled = false;
			hellfireRunTime = 0;
			hellfireController.Stop ();

			isBuilding = true;
			buildCountTime = 0;
			buildTowerFilled = SingletonMonoBehaviour<PoolFilled>.Instance.Get ();
			buildTowerFilled.transform.position = transform.position;
		}

		public Tower GetTowerParameter ()
		{
			return tower;
		}

		private void UpdateBuild ()
		{
			if (!isBuilding) {
				return;
			}

			buildCountTime += Time.deltaTime * 1000f;
			buildTowerFilled.UpdateFilled (buildCountTime / tower.buildTime);
			if (buildCountTime >= tower.buildTime) {
				FinishBuild ();
			}
		}

		private void FinishBuild ()
		{
			isBuilding = false;
			SingletonMonoBehaviour<PoolFilled>.Instance.Push (buildTowerFilled);
			buildTowerFilled = null;
			towerAttackController.enabled = true;
			ReloadHellFire ();
		}

		private void ReloadHellFire ()
		{
			hellfireReloadTime = tower.hellfireReload / 1000f;
			if (hellfireReloadTime <= 0) {
				hellfireController.CanHellFire ();
			}
		}

		private void UpdateHellFire ()
		{
			if (isBuilding) {
				return;
			}

			if (hellfireRunTime > 0) {
				hellfireRunTime -= Time.deltaTime;
				if (hellfireRunTime <= 0) {
					hellfireController.Stop ();
					ReloadHellFire ();
				}
			} else if (hellfireReloadTime > 0) {
				hellfireReloadTime -= Time.deltaTime;
				if (hellfireReloadTime <= 0) {
					hellfireController.CanHellFire ();
				}
			}
		}

		/// <summary>
		/// A size shown while another tower is being placed is hidden once the placing ends.
		/// </summary>
		private void UpdateSize ()
		{
			if (sizeSprite.enabled && !GameData.Instance.IsBuying) {
				ShowSize (false);
			}
		}

		public void ShowSize (bool isShow)
		{
			sizeSprite.enabled = isShow;
		}

		private void OnMouseUp ()
		{
			if (enabled && !isBuilding && !GameData.Instance.IsBuying && !GameData.Instance.IsGameOver && !GameData.Instance.IsMovingSpecialWeapon) {
				ChooseTower ();
			}
		}

		private void ChooseTower ()
		{
			TowerRangeController range = towerRangeController;
			range.tower = gameObject;
			range.transform.position = transform.position;
			range.SetRangeAttackMax (tower.attackRangeMax / 100f);
			range.SetRangeAttackMin (tower.attackRangeMin / 100f);

			CanvasController.Current.upgradeTowerPopupController.Init (this);
		}

		public void UnChooseTower ()
		{
			towerRangeController.HideRange (gameObject);
		}

		public CanUpgradeStatus GetUpgradeEnable ()
		{
			if (tower.level + 1 >= TowerParameter.Instance.GetNumberOfLevel ()) {
				return CanUpgradeStatus.MaxUpgrade;
			}
			if (GameData.Instance.Money < priceNextLevel) {
				return CanUpgradeStatus.NotEnoughMoney;
			}
			return CanUpgradeStatus.Upgrade;
		}

		public void Upgrade ()
		{
			if (GetUpgradeEnable () == CanUpgradeStatus.Upgrade) {
				StartBuild (tower.id, tower.level + 1);
				towerSoundController.StartUpgrade ();
			}
		}

		/// <summary>
		/// Refunds the tower's value and returns it to SpawnTower.
		/// </summary>
		public void Sell ()
		{
			GameData.Instance.Money += tower.value;
			if (isBuilding) {
				isBuilding = false;
				SingletonMonoBehaviour<PoolFilled>.Instance.Push (buildTowerFilled);
				buildTowerFilled = null;
			}
			hellfireRunTime = 0;
			hellfireController.Stop ();
			SpawnTower.Current.Push (this, tower.id, tower.level);
		}

		public bool GetHellFireEnable ()
		{
			return !isBuilding && hellfireRunTime <= 0 && hellfireReloadTime <= 0;
		}

		/// <summary>
		/// Whole seconds left before the hellfire is ready, or -1 when it is not reloading.
		/// </summary>
		public int GetHellfireReload ()
		{
			if (isBuilding || hellfireRunTime > 0 || hellfireReloadTime <= 0) {
				return -1;
			}
			return Mathf.CeilToInt (hellfireReloadTime);
		}

		public void HellFire ()
		{
			if (GetHellFireEnable ()) {
				hellfireRunTime = hellfireTime;
				hellfireController.RunHellFire ();
				towerSoundController.HellfireStart ();
			}
		}

		public int GetFinalDamage ()
		{
			if (hellfireRunTime > 0) {
				return tower.damage * hellfireDamagePercent / 100;
			}
			return tower.damage;
		}
	}
}
