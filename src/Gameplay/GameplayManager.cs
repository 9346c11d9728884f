/*
 * Runs one gameplay session. Awake registers this manager in Current and resets the shared
 * GameData. Start loads the map prefab for GameData.MapID and calls Init. Every frame it handles
 * the back key and refreshes the wave, money and victory state on the HUD through
 * CanvasController. Pause and speed changes are written together to GameData, Unity's Time and
 * AudioListener. A restart runs in two steps: StartReload resets data and spawners with isRestart
 * set, then ShowAfterReload reruns Init and clears the flag half a second later.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class GameplayManager : MonoBehaviour
	{
		float countTime;

		public static GameplayManager Current { get; set; }

		/// <summary>
		/// Raised by Reload after the scene reload has been requested.
		/// </summary>
		public event Action	OnReload;

		void Awake ()
		{
			// Current is set first so other components can reach this manager; the loading screen
			// is hidden half a second later through Invoke.
			Current = this;
			GameData.Instance.ResetGameData ();
			Invoke ("HideLoading", 0.5f);
		}

		void HideLoading ()
		{
			Loading.Instance.HideLoading ();
		}

		[SerializeField] private GameObject prefabSpecialWeaponCycle;

		private SpecialWeaponCycle _specialWeaponCycle;

		public SpecialWeaponCycle specialWeaponCycle {
			get {
				if (_specialWeaponCycle == null) {
					// Instantiated from the prefab on first access and cached; a destroyed
					// instance compares equal to null in Unity, so it is created again.
					_specialWeaponCycle = Instantiate (prefabSpecialWeaponCycle).GetComponent<SpecialWeaponCycle> ();
				}

				return _specialWeaponCycle;
			}
			set {
				_specialWeaponCycle = value;
			}
		}

		public void Vibrate ()
		{
		}

		/// <summary>
		/// Speed multiplier applied by SetNomalSpeed. Init resets it to 1, and Pause leaves it
		/// unchanged, so resuming restores the chosen speed.
		/// </summary>
		public float GameSpeed { get; set; }

		[SerializeField] private GameObject prefabTowerRange;

		private GameObject _towerRange;

		public GameObject towerRange {
			get {
				if (_towerRange == null) {
					_towerRange = Instantiate (prefabTowerRange);
				}

				return _towerRange;
			}
			set {
				_towerRange = value;
			}
		}

		void Start ()
		{
			string namePrefabGameObject = GeneralVariable.PrefabName.Instance.GetMapPrefabName (GameData.Instance.MapID);
			// The map prefab is loaded from Resources by name and parented under this manager.
			GameObject map = Instantiate (Resources.Load (namePrefabGameObject)) as GameObject;
			map.transform.parent = transform;
			Init ();

			// Runs after Init, which stops the background music, so the music is playing once
			// Start finishes.
			MenuBackgroundMusic.Instance.Play ();

			Singleton<PlatformEvent>.Instance.analyticViewname = KeyAnalytics.VIEW_GAMEPLAY;
			Singleton<PlatformEvent>.Instance.analyticView.Invoke ();
		}

		/// <summary>
		/// Shared setup for the first start and for ShowAfterReload: resets session data, sets
		/// speed to 1, clears the end-game guard and refreshes the HUD and speed controls.
		/// </summary>
		private void Init ()
		{
			SetGameData ();
			GameSpeed = 1;
			GameData.Instance.Speed = 1;

			openedEndgamePopup = false;

			MenuBackgroundMusic.Instance.Stop ();
			// controller HUD UI
			CanvasController.Current.SetTopMessage ();
			// SetNomalSpeed divides by GameSpeed, so GameSpeed must already be set; with 0 the
			// fixed step would be infinite.
			SetNomalSpeed ();
			UpdateHealth ();

		}


		void Update ()
		{

			UpdateKeyBack ();

			UpdateWave ();

			UpdateMoney ();

			UpdateVictory ();
		}

		void UpdateKeyBack ()
		{
			// Escape toggles the settings popup unless the game is over; the popup is activated
			// first so isOpen, Open and Close act on an enabled object.
			if (Input.GetKeyUp (KeyCode.Escape)) {
				if (GameData.Instance.IsGameOver) {
					return;
				}

				CanvasController.Current.settingPopupController.gameObject.SetActive (true);

				if (!CanvasController.Current.settingPopupController.isOpen) {
					CanvasController.Current.settingPopupController.Open ();
				} else {
					CanvasController.Current.settingPopupController.Close ();
				}


			}
		}

		void UpdateWave ()
		{
			CanvasController.Current.SetWaveMessage ();
		}

		public void UpdateHealth ()
		{
			CanvasController.Current.SetHealthMessage ();
		}

		private void UpdateMoney ()
		{
			CanvasController.Current.SetMoneyMessage ();
		}

		void UpdateTime ()
		{

			if (GameData.Instance.CurrentWave > 0 && GameData.Instance.CurrentWave < GameData.Instance.TotalWave) {
				countTime += Time.deltaTime;
				if (countTime > GameData.Instance.DeltaTimeWave / 1000f) {
					countTime = 0;
					StartWave ();
				}
			}
		}

		bool openedEndgamePopup;

		void UpdateVictory ()
		{
			// Victory needs the last enemy spawned, no active enemies, health left and no end
			// popup yet; openedEndgamePopup makes this fire once until Init clears it.
			if (GameData.Instance.IsLastEnemy && GameData.Instance.listActiveEnemy.Count == 0 && GameData.Instance.CurrentHealth > 0 && !openedEndgamePopup) {
				openedEndgamePopup = true;
				GameData.Instance.IsVictory = true;
				CanvasController.Current.endGamePupupController.Init (BattleStatus.Victory);

				UISoundManager.Instance.PlayVictory ();

				Singleton<PlatformEvent>.Instance.showInterstitalAds.Invoke ();
			}
		}

		//---------------------------Datas-----------------------

		private void SetGameData ()
		{
			GameData.Instance.IsGameOver = false;
			GameData.Instance.CurrentHealth = GameData.Instance.TotalHealth;
			GameData.Instance.Speed = 1;
			GameData.Instance.IsPause = false;
			GameData.Instance.CurrentWave = 0;

			GameData.Instance.IsBuying = false;
			GameData.Instance.IsVictory = false;
		}

		public void DecreaseHealth (int health)
		{
			// Zero or negative damage is ignored. With 3 health and 5 damage, health is clamped to
			// 0 and the defeat popup opens; it opens only once because later calls fail the
			// CurrentHealth > 0 check.
			if (health <= 0) {
				return;
			}
			if (GameData.Instance.CurrentHealth > 0) {
				GameData.Instance.CurrentHealth -= health;
				if (GameData.Instance.CurrentHealth <= 0) {
					GameData.Instance.CurrentHealth = 0;

					CanvasController.Current.endGamePupupController.Init (BattleStatus.Defeat);
					UISoundManager.Instance.PlayDefeat ();

					Singleton<PlatformEvent>.Instance.showInterstitalAds.Invoke ();
				}
				UpdateHealth ();
			}

			HealthProgress ();
		}

		//---------------------SetUp----------------------
		//Pause
		public void PauseSetting ()
		{
			Pause ();
		}

		public void PauseGame ()
		{
			Pause ();
		}

		private void Pause ()
		{
			GameData.Instance.Speed = 0;
			// timeScale is kept just above 0 and fixedDeltaTime is shrunk with it; GameData.Speed
			// 0 tells gameplay code the game is paused.
			Time.timeScale = 0.001f;
			Time.fixedDeltaTime = 0.0001f;
			GameData.Instance.IsPause = true;
			AudioListener.pause = true;
		}

		public void SetNomalSpeed ()
		{
			GameData.Instance.Speed = GameSpeed;
			Time.timeScale = GameSpeed;
			// The physics step scales with speed: GameSpeed 2 gives timeScale 2 and fixedDeltaTime
			// 0.01.
			Time.fixedDeltaTime = 0.02f / GameSpeed;
			GameData.Instance.IsPause = false;
			AudioListener.pause = false;

			CanvasController.Current.pauseButtonController.SetIcon ();
			CanvasController.Current.speedButtonController.UpdateSpeedView ();
		}

		public void TonglePauseGame ()
		{
			if (GameData.Instance.IsPause) {
				SetNomalSpeed ();
			} else {
				PauseGame ();
			}
		}

		public void StartWave ()
		{
			// CurrentWave counts from 1 but SpawnEnemy takes a zero-based index, so moving from
			// wave 0 to 1 starts index 0. Nothing happens once TotalWave is reached.
			if (GameData.Instance.CurrentWave < GameData.Instance.TotalWave) {
				GameData.Instance.CurrentWave++;
				SpawnEnemy.Current.StartWave (GameData.Instance.CurrentWave - 1);
			}
		}

		//------------UpdateUI-----------
		public void HealthProgress ()
		{
			float progress = (float)GameData.Instance.CurrentHealth / (float)GameData.Instance.TotalHealth;
		}

		//-------------Scene--------
		public void LoadScene (string sceneName)
		{
			StartCoroutine (GameApplication.Instance.IELoadScene (sceneName));
		}

		public void EndGame ()
		{
			GameData.Instance.IsGameOver = true;
		}

		//-------------Others-----------------

		public StartWaveButton startWaveButton;

		public void ShowStartWaveButton (bool haveFlyEnemy)
		{
			if (startWaveButton) {
				// DeltaTimeWave is divided by 1000 before being shown, so 5000 becomes 5.
				startWaveButton.Show (haveFlyEnemy, GameData.Instance.DeltaTimeWave / 1000f);
			}
		}

		public void Reload ()
		{
			GameApplication.Instance.ReloadCurrentScene ();

			if (OnReload != null) {
				OnReload ();
			}
		}

		public void StartReload ()
		{
			// Normal speed is restored first so a paused timeScale is cleared; isRestart is set
			// before GameData and every spawner and pool are reset.
			SetNomalSpeed ();

			GameData.Instance.isRestart = true;
			GameData.Instance.ResetGameData ();
			SingletonMonoBehaviour<Data.ReadDataWave>.Instance.Reload ();

			SpawnTower.Current.Reload ();
			SingletonMonoBehaviour<SpawnEnemy>.Instance.Reload ();
			SpawnBullet.Current.Reload ();
			SingletonMonoBehaviour<PoolFilled>.Instance.Reload ();
			WeaponChooseController.Current.Reload ();

			specialWeaponCycle.Reload ();
		}

		public void ShowAfterReload ()
		{
			// Second restart step: resets the lines and the start-wave button and reruns Init,
			// then keeps isRestart true for 0.5 s until ReloadDone clears it.
			LineManager.Current.Reload ();

			SingletonMonoBehaviour<StartWaveButton>.Instance.Reload ();
			Init ();
			Invoke ("ReloadDone", 0.5f);
		}

		void ReloadDone ()
		{
			GameData.Instance.isRestart = false;
		}
	}
}
