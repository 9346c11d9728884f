/*
 * Toggles game speed between 1 and 1.5 on click. The new speed goes into Unity's time settings
 * only when the game is not paused. The click also refreshes the button label and reports the
 * choice through the platform analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class SpeedButtonController : ButtonController
	{
		public override void OnClick()
		{
			base.OnClick();
			// Any speed above 1 resets to normal; anything else switches to 1.5.
			if (GameplayManager.Current.GameSpeed > 1f)
			{
				GameplayManager.Current.GameSpeed = 1f;
			}
			else
			{
				GameplayManager.Current.GameSpeed = 1.5f;
			}
			if (!GameData.Instance.IsPause)
			{
				Time.timeScale = GameplayManager.Current.GameSpeed;
				// Shortens the physics step in proportion to speed, keeping physics updates per
				// real second steady: at 1.5 the step is 0.02 / 1.5, about 0.0133 seconds.
				Time.fixedDeltaTime = 0.02f / GameplayManager.Current.GameSpeed;
			}
			SetSpeedView();
			UISoundManager.Instance.PlayClick();
			Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
			Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CHANGE_SPEED;
			Singleton<PlatformEvent>.Instance.analyticLabelName = ((GameplayManager.Current.GameSpeed > 1f) ? KeyAnalytics.LABE_SPEED_X2 : KeyAnalytics.LABE_SPEED_X1);
			// Fires the event after the category, action and label fields are filled in.
			Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
		}

		private void SetSpeedView()
		{
			// Adds 0.5 at speed 1.5, so the label reads "X2" rather than "X1.5", and "X1" at
			// normal speed.
			float labelOffset = (GameplayManager.Current.GameSpeed == 1.5f) ? 0.5f : 0f;
			GetComponent<Text>().text = "X" + (GameplayManager.Current.GameSpeed + labelOffset);
		}

		public void UpdateSpeedView()
		{
			SetSpeedView();
		}
	}
}
