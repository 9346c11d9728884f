using UnityEngine;

namespace WorldMap
{
    public class CreditPopupController : NGUIPopupController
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
