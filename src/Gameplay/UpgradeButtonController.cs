using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	/// <summary>
	/// Upgrade button of the tower popup: shows the price of the next level, dimmed when money is
	/// short and "MAX" at the last level.
	/// </summary>
	public class UpgradeButtonController : ButtonController
	{
		[SerializeField]
		private Text priceText;

		private Image buttonImage;

		private void Awake ()
		{
			buttonImage = GetComponent<Image> ();
		}

		public override void OnClick ()
		{
			base.OnClick ();
			UpgradeTowerPopupController.Current.OnUpgrade ();
		}

		public void Init (int price)
		{
			priceText.text = price.ToString ();
		}

		public void UpdateStatusButton (CanUpgradeStatus status)
		{
			switch (status) {
			case CanUpgradeStatus.Upgrade:
				SetAlpha (1.0f);
				break;
			case CanUpgradeStatus.NotEnoughMoney:
				SetAlpha (0.4f);
				break;
			case CanUpgradeStatus.MaxUpgrade:
				priceText.text = "MAX";
				SetAlpha (0.4f);
				break;
			}
		}

		private void SetAlpha (float alpha)
		{
			priceText.color = new Color (priceText.color.r, priceText.color.g, priceText.color.b, alpha);
			buttonImage.color = new Color (buttonImage.color.r, buttonImage.color.g, buttonImage.color.b, alpha);
		}
	}
}
