/*
 * Confirms quitting the game. "Yes" quits the application. "No" and the generic click close the
 * popup, which hides its GameObject.
 */
using UnityEngine;


namespace WorldMap
{
    public class PanelQuitGamePopupController : NGUIPopupController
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
        public void OnClickNoButton()
        {
            Close();
        }
        public override void OnClick()
        {
            base.OnClick();
            Close();
        }
        public void OnClickYesButton()
        {
            Debug.Log("Quit");
            Application.Quit();
        }
    }
}
