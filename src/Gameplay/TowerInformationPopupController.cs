/*
 * Popup that also shows or hides its GameObject after the base Open and Close.
 */
namespace Gameplay
{
	public class TowerInformationPopupController : PopupController
	{
		public override void Open()
		{
			base.Open();
			gameObject.SetActive(true);
		}

		public override void Close()
		{
			base.Close();
			gameObject.SetActive(false);
		}
	}
}
