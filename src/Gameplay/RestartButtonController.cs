/*
 * Restart button that asks the settings popup to show its restart confirmation and plays a click
 * sound.
 */
using UnityEngine;

namespace Gameplay
{
	public class RestartButtonController : ButtonController
	{
		public override void OnClick ()
		{
			base.OnClick ();
			CanvasController.Current.settingPopupController.ShowConfirmRestart ();
			UISoundManager.Instance.PlayClick ();
		}
	}
}
