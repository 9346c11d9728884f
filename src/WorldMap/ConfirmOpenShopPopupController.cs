using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Asked when a locked item is tapped: Yes opens the shop, No closes.
    /// </summary>
    public class ConfirmOpenShopPopupController : NGUIPopupController
    {
        public override void Close()
        {
            base.Close();
            gameObject.SetActive(false);
        }

        public override void Open()
        {
            base.Open();
            gameObject.SetActive(true);
        }

        public override void OnClick()
        {
            base.OnClick();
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
