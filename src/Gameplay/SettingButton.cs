/*
 * On/off button for the Music, Sound or Vibration flag in Middle.Config, chosen by
 * settingVariable. The status property reads and writes that flag directly and caches it in
 * _status. TurnOn and TurnOff switch the matching icons and the optional status bars. Start draws
 * the current value, and each click flips it and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	[RequireComponent (typeof(Button))]
	public class SettingButton : ButtonController
	{
		//-----------bar---------------
		/// <summary>
		/// Status bar child on
		/// </summary>
		[SerializeField] GameObject statusBarOn;

		/// <summary>
		/// Status bar child off
		/// </summary>
		[SerializeField] GameObject statusBarOff;

		//-----------icon ------------
		/// <summary>
		/// Icon on
		/// </summary>
		[SerializeField] GameObject iconOn;

		/// <summary>
		/// Icon off
		/// </summary>
		[SerializeField] GameObject iconOff;

		public enum SettingVariable
		{
			Music,
			Sound,
			Vibration
		}

		public SettingVariable settingVariable;
		public bool _status;

		public bool status {
			// Every read reloads _status from the config, so the field always reflects the latest
			// read or write.
			get {
				switch (settingVariable) {
				case SettingVariable.Music:
					_status = Middle.Config.Instance.Music;
					break;
				case SettingVariable.Sound:
					_status = Middle.Config.Instance.Sound;
					break;
				case SettingVariable.Vibration:
					_status = Middle.Config.Instance.Vibration;
					break;
				}
				return _status;
			}
			set {
				_status = value;
				switch (settingVariable) {
				case SettingVariable.Music:
					Middle.Config.Instance.Music = _status;
					break;
				case SettingVariable.Sound:
					Middle.Config.Instance.Sound = _status;
					break;
				case SettingVariable.Vibration:
					Middle.Config.Instance.Vibration = _status;
					break;
				}
			}
		}

		protected virtual void Start ()
		{
			GetValue ();
			Toggle ();
		}

		private void Toggle ()
		{

			if (status) {
				TurnOn ();
			} else {
				TurnOff ();
			}
		}

		public override void OnClick ()
		{
			base.OnClick ();
			GetValue ();
			// Flips the value and writes it through the setter, then redraws from the new value.
			status = !status;
			Toggle ();
		}

		protected virtual void GetValue ()
		{

		}

		public virtual void TurnOn ()
		{
			iconOn.SetActive (true);
			iconOff.SetActive (false);
			// The status bars are switched only when statusBarOff is assigned.
			if (statusBarOff) {
				statusBarOn.SetActive (true);
				statusBarOff.SetActive (false);
			}

		}

		public virtual void TurnOff ()
		{
			iconOn.SetActive (false);
			iconOff.SetActive (true);
			if (statusBarOff) {
				statusBarOn.SetActive (false);
				statusBarOff.SetActive (true);
			}
		}
	}
}
