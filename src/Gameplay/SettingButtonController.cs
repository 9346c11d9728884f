/*
 * Settings button that opens the settings popup, plays a click and logs an open-settings analytics
 * event; clicks after game over do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class SettingButtonController : ButtonController
	{
		public override void OnClick ()
		{
			base.OnClick ();

			if (!GameData.Instance.IsGameOver) {

				// The popup is activated before Open so it is enabled when it opens.
				CanvasController.Current.settingPopupController.gameObject.SetActive (true);
				CanvasController.Current.settingPopupController.Open ();

				UISoundManager.Instance.PlayClick ();

				Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
				Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_OPEN_SETTING;
				Singleton<PlatformEvent>.Instance.analyticLabelName = string.Empty;
				Singleton<PlatformEvent>.Instance.analyticEvent.Invoke ();
			}
		}
	}
}
