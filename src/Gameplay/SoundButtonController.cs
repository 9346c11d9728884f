/*
 * A settings toggle tied to the Sound flag in Middle.Config, read before each toggle and written
 * back after it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class SoundButtonController : SettingButton
	{
		protected override void GetValue ()
		{
			base.GetValue ();
			status = Middle.Config.Instance.Sound;
		}

		public override void OnClick ()
		{
			base.OnClick ();
			Middle.Config.Instance.Sound = status;
		}
	}
}
