/*
 * The play button. The first accepted click plays the click sound, hides banner ads, sends a menu
 * play-button analytics event and starts loading the world map scene. It then blocks further
 * clicks and hides its label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    public class StartButtonController : ButtonController
    {
        public Text text;
        private bool canClick;

        private void Start()
        {
            canClick = true;
        }

        public override void OnClick()
        {
            // canClick is set true in Start and false after the first click, so a double tap
            // cannot start a second scene load.
            if (canClick == false)
                return;

            base.OnClick();

            UISoundManager.Instance.PlayClick();
            Singleton<PlatformEvent>.Instance.hideBannerAds.Invoke();
            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_MENU_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_PLAY_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();

            StartCoroutine(GameApplication.Instance.IELoadScene("worldmap"));
            
            canClick = false;
            text.enabled = false;
        }

        void ControlComponentsWhenClick()
        {
        }

        public override void Show()
        {
            
            base.Show();
        }
    }
}
