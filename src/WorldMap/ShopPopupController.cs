using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Holds the shop grid (GridShopItemController) of the world map.
    /// </summary>
    public class ShopPopupController : NGUIPopupController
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
            UISoundManager.Instance.PlayClose();
            Close();
        }
    }
}
