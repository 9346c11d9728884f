/*
 * Asks the player to rate the game. The rate button and the no button both set the config Rate
 * flag. Remind-later only closes the popup and leaves that flag unset. Closing always hides the
 * popup's GameObject.
 */
using UnityEngine;


namespace WorldMap
{
    public class AskRatePopupController : NGUIPopupController
    {
        public override void Close()
        {
            base.Close();
            this.gameObject.SetActive(false);
        }
        public override void Open()
        {
            base.Open();
            this.gameObject.SetActive(true);           
        }
        public override void OnClick()
        {
            base.OnClick();
            Close();
        }

        public void OnClickRateButton()
        {
   			Middle.Config.Instance.Rate = true;
            UISoundManager.Instance.PlayClick();
            Application.OpenURL("market://details?id=com.pelvetro.zone.towerdefense.td");
            Close();
        }

        public void OnClickRemindLateButton()
        {
            UISoundManager.Instance.PlayClick();
            Close();
        }

        public void OnClickNoButton()
        {
   			Middle.Config.Instance.Rate = true;
            UISoundManager.Instance.PlayClick();
            Close();
        }

    }
}
