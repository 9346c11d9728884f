using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Asked when a locked item is tapped: Yes opens the shop, No closes.
    /// </summary>
    public class ConfirmOpenShopPopupController : ClosablePopupController
    {
        public override void OnClick()
        {
            Close();
        }

        public void OnClickYesButton()
        {
            UISoundManager.Instance.PlayClick();
            Close();
            SingletonMonoBehaviour<UIRootController>.Instance.shopPopupController.Open();
        }

        public void OnClickNoButton()
        {
            UISoundManager.Instance.PlayClose();
            Close();
        }
    }
}
