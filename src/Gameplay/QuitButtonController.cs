/*
 * Quit button that asks the settings popup to show its quit confirmation and plays a click sound.
 */
using UnityEngine;

namespace Gameplay
{
	public class QuitButtonController : ButtonController
	{
		public override void OnClick ()
		{
			base.OnClick ();
			CanvasController.Current.settingPopupController.ShowConfirmQuit ();
			UISoundManager.Instance.PlayClick ();
		}
	}
}
