/*
 * A settings toggle tied to the Music flag in Middle.Config, read before each toggle and written
 * back after it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class MusicButtonController : SettingButton
	{
		protected override void GetValue ()
		{
			base.GetValue ();
			status = Middle.Config.Instance.Music;
		}

		public override void OnClick ()
		{
			base.OnClick ();
			Middle.Config.Instance.Music = status;
		}
	}
}
