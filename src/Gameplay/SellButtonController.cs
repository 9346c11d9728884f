/*
 * Button whose click, after base handling, tells the current upgrade-tower popup to sell.
 */
namespace Gameplay
{
	public class SellButtonController : ButtonController
	{
		public override void OnClick()
		{
			base.OnClick();
			UpgradeTowerPopupController.Current.OnSell();
		}
	}

}
