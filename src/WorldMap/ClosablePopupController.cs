using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// A popup that a tap on it closes: the credits, the shop and the map-level popup of the world map.
    /// </summary>
    public class ClosablePopupController : NGUIPopupController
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
