/*
 * A quit confirmation popup. Open and Close add game object activation to the base popup
 * behaviour. No closes the popup, and Yes asks the application to quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MainMenu
{
    public class QuitGamePopupController : PopupController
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

        public void OnClickYesButton()
        {
            Debug.Log("Quit");
            // In the editor this call is ignored, so only the log shows the click.
            Application.Quit();
        }
    }
}
