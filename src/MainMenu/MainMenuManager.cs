/*
 * Sets up the main menu scene. Awake registers this object as Current and fixes the frame rate,
 * screen sleep and time scale. Start reads slot 0 unless the config says slot data was already
 * read, then starts the menu music and reports the main menu view to analytics. Each frame,
 * releasing Escape (the Android back button) toggles the quit popup.
 */
using UnityEngine;

namespace MainMenu
{
    public class MainMenuManager : MonoBehaviour
    {
        public static MainMenuManager Current{get;set;}

        private bool isFirstLoadScene = true;

        public void Awake()
        {
            Current = this;

            Application.targetFrameRate = 60;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // Time scale is global, so it is reset here rather than kept from whichever scene ran
            // before.
            Time.timeScale = 1f;
        }

        private void Start()
        {
            // Each scene must read data by itself
            if (Middle.Config.Instance.IsReadedSlotData != true)
                Data.ReadWriteData.Instance.ReadSlotData(0);
            MenuBackgroundMusic.Instance.Play();

            Singleton<PlatformEvent>.Instance.analyticViewname = KeyAnalytics.VIEW_MAIN_MENU;
            Singleton<PlatformEvent>.Instance.analyticView.Invoke();
        }
        void Update()
        {
            UpdateKeyBack();
        }

        void UpdateKeyBack()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (CanvasController.Current.quitGamePopupController.isOpen)
                {
                    CanvasController.Current.quitGamePopupController.Close();
                }
                else
                {
                    CanvasController.Current.quitGamePopupController.Open();
                }
            }

        }
    }
}
