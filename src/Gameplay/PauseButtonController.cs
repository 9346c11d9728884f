/*
 * Pause button that toggles pause through GameplayManager, shows the pause or resume icon to match
 * GameData.IsPause and logs a pause analytics event.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class PauseButtonController : ButtonController
	{
		/// <summary>
		/// Pause icon
		/// </summary>
		[SerializeField] GameObject pauseIcon;

		/// <summary>
		/// Resume icon
		/// </summary>
		[SerializeField] GameObject resumeIcon;

		public override void OnClick ()
		{
			base.OnClick ();

			GameplayManager.Current.TonglePauseGame ();
			// Must run after the toggle so the icon reads the new IsPause value.
			SetIcon ();
			UISoundManager.Instance.PlayClick ();

			Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
			Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_PAUSE_GAME;
			Singleton<PlatformEvent>.Instance.analyticLabelName = string.Empty;
			Singleton<PlatformEvent>.Instance.analyticEvent.Invoke ();
		}

		public void SetIcon ()
		{
			bool isPaused = GameData.Instance.IsPause;
			pauseIcon.SetActive (!isPaused);
			resumeIcon.SetActive (isPaused);

			if (isPaused) {
				// While paused the button's DOTween animation plays; on resume the animation is
				// paused and the image colour is reset to white.
				GetComponent<DOTweenAnimation> ().DOPlay ();
			} else {
				GetComponent<DOTweenAnimation> ().DOPause ();
				GetComponent<Image> ().color = Color.white;
			}
		}
	}
}
