using Middle;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// One button per map: shows the map's stars, or its lock while the slot has not opened it. A
    /// tap on an open map opens the map-level popup for it.
    /// </summary>
    public class MapButtonController : ButtonController
    {
        public int mapId;

        [SerializeField]
        private StarsGroupController starsGroupController;
        [SerializeField]
        private GameObject lockIcon;

        private bool isLock;

        private void Start()
        {
            Init();
        }

        private void Init()
        {
            MapStatus mapStatus = UserData.Instance.GetMapStatus(mapId);

            isLock = mapStatus == MapStatus.Lock;
            // The test config opens every map whatever the slot says.
            if (Singleton<TestConfig>.Instance.UnlockAllMaps)
            {
                isLock = false;
            }

            lockIcon.SetActive(isLock);
            // The status value is the star count; Lock is below zero and shows none.
            starsGroupController.Init((int)mapStatus);
        }

        public override void OnClick()
        {
            base.OnClick();

            if (isLock)
                return;

            UISoundManager.Instance.PlayClick();
            SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.Open(mapId);

            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_WMAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_SELECT_MAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
        }
    }
}
