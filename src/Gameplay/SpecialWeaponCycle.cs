using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	/// <summary>
	/// The cooldown ring over the special weapon: its fill runs from full to empty over the
	/// cooldown, on scaled time, and the weapon is ready once it is empty.
	/// </summary>
	[RequireComponent (typeof(Image))]
	public class SpecialWeaponCycle : MonoBehaviour
	{
		private Image image;
		private float cooldownTime;
		private float countTime;

		public bool IsReady {
			get {
				return countTime <= 0;
			}
		}

		private void Awake ()
		{
			image = GetComponent<Image> ();
			image.fillAmount = 0;
		}

		private void Update ()
		{
			if (countTime > 0) {
				countTime -= Time.deltaTime;
				image.fillAmount = Mathf.Max (countTime, 0) / cooldownTime;
			}
		}

		public void Run (float seconds)
		{
			cooldownTime = seconds;
			countTime = seconds;
			image.fillAmount = seconds > 0 ? 1 : 0;
		}

		public void Reload ()
		{
			countTime = 0;
			image.fillAmount = 0;
		}
	}
}
