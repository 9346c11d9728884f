/*
 * Sets the attached Image's fill amount from a fraction. Calls before Start has run, and values of
 * zero, below zero or above 1, leave the fill unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class BuildTowerFilled : MonoBehaviour
	{
		private Image image;

		private void Start()
		{
			image = GetComponent<Image>();
		}

		public void UpdateFilled(float percent)
		{
			if (image != null && percent > 0f && percent <= 1f)
			{
				image.fillAmount = percent;
			}
		}
	}
}
