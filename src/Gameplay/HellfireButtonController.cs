/*
 * Button that forwards clicks to the current upgrade-tower popup's hellfire action, but only while
 * enabled. UpdateStatusButton sets that flag and fades the label and image to 40% opacity when
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class HellfireButtonController : ButtonController
	{
		[SerializeField]
		private Text buttonLabel;
		private bool canHellfire;

		private Image buttonImage;

		private void Awake()
		{
			// Cached once; UpdateStatusButton must run after Awake, since both state methods use
			// this image.
			buttonImage = GetComponent<Image>();
		}

		public override void OnClick()
		{
			// Base click handling runs even when disabled; only the popup call is gated.
			base.OnClick();
			if (canHellfire)
			{
				UpgradeTowerPopupController.Current.OnHellfire();
			}
		}

		public void UpdateStatusButton(bool enable)
		{
			if (enable)
			{
				CanHellfire();
			}
			else
			{
				CannotHellfire();
			}
		}

		private void CanHellfire()
		{
			canHellfire = true;
			// Only alpha changes; RGB stays as currently set.
			buttonLabel.color = new Color(buttonLabel.color.r, buttonLabel.color.g, buttonLabel.color.b, 1.0f);
			buttonImage.color = new Color(buttonImage.color.r, buttonImage.color.g, buttonImage.color.b, 1.0f);
		}

		private void CannotHellfire()
		{
			canHellfire = false;
			buttonLabel.color = new Color(buttonLabel.color.r, buttonLabel.color.g, buttonLabel.color.b, 0.4f);
			buttonImage.color = new Color(buttonImage.color.r, buttonImage.color.g, buttonImage.color.b, 0.4f);
		}
	}
}
