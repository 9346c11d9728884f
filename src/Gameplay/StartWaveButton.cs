using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	/// <summary>
	/// Button that starts the next wave. It waits for a click before the first wave; before the
	/// others it counts down and starts the wave itself when the time runs out.
	/// </summary>
	public class StartWaveButton : SingletonMonoBehaviour<StartWaveButton>
	{
		[SerializeField] private GameObject button;
		[SerializeField] private GameObject flyIcon;
		[SerializeField] private Text timeText;
		[SerializeField] private CycleBoundStartWaveButtonController cycleBoundStartWaveButtonController;

		private float countTime;
		private bool isCounting;

		private void Start ()
		{
			ShowFirstWave ();
		}

		private void Update ()
		{
			if (isCounting) {
				countTime -= Time.deltaTime;
				timeText.text = Mathf.CeilToInt (Mathf.Max (countTime, 0)).ToString ();
				if (countTime <= 0) {
					StartNextWave ();
				}
			}
		}

		/// <summary>
		/// Shows the button with a countdown of the given seconds and the roads of the next wave.
		/// </summary>
		public void Show (bool haveFlyEnemy, float seconds)
		{
			Open (haveFlyEnemy, seconds);
			LineManager.Current.StartShadowRoad (haveFlyEnemy);
		}

		public void OnClick ()
		{
			StartNextWave ();
			UISoundManager.Instance.PlayClick ();
		}

		public void Reload ()
		{
			ShowFirstWave ();
		}

		private void ShowFirstWave ()
		{
			Open (HaveFlyEnemy (0), 0);
		}

		private void StartNextWave ()
		{
			Hide ();
			LineManager.Current.StopShadowRoad ();
			GameplayManager.Current.StartWave ();
		}

		/// <summary>
		/// No countdown runs when seconds is zero or less.
		/// </summary>
		private void Open (bool haveFlyEnemy, float seconds)
		{
			button.SetActive (true);
			flyIcon.SetActive (haveFlyEnemy);
			countTime = seconds;
			isCounting = seconds > 0;
			timeText.text = isCounting ? Mathf.CeilToInt (seconds).ToString () : string.Empty;
			cycleBoundStartWaveButtonController.Play ();
		}

		private void Hide ()
		{
			isCounting = false;
			cycleBoundStartWaveButtonController.Stop ();
			button.SetActive (false);
		}

		private bool HaveFlyEnemy (int wave)
		{
			if (wave >= GameData.Instance.TotalWave) {
				return false;
			}
			foreach (EnemyData enemy in GameData.Instance.GetListEnemyWithWave (wave)) {
				if (Parameter.EnemyParameter.Instance.GetEnemyParameter (enemy.id, 0).isAir) {
					return true;
				}
			}
			return false;
		}
	}
}
