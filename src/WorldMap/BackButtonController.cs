/*
 * The world-map back button opens the quit-game popup and plays the back sound.
 */
using UnityEngine;
namespace WorldMap
{
    public class BackButtonController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();

            SingletonMonoBehaviour<UIRootController>.Instance.quitGamePopupController.Open();
            UISoundManager.Instance.PlayBack();  

            // Invoke takes no arguments, so the category, action and label go into these shared
            // fields first.
            Singleton<PlatformEvent>.Instance.analyticCataloryName =  KeyAnalytics.CATA_WMAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName =  KeyAnalytics.LABE_BACK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();

        }
    }
}
