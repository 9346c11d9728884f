/*
 * A settings toggle tied to the Vibration flag in Middle.Config, read before each toggle and
 * written back after it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class VibrationButtonController : SettingButton
	{
		protected override void GetValue ()
		{
			base.GetValue ();
			status = Middle.Config.Instance.Vibration;
		}

		public override void OnClick ()
		{
			base.OnClick ();
			Middle.Config.Instance.Vibration = status;
		}
	}
}
