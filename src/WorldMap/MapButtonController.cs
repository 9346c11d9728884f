using Middle;
using Parameter;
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
        private bool isAreaLock;

        private void Start()
        {
            Init();
        }

        private void Init()
        {
            MapStatus mapStatus = UserData.Instance.GetMapStatus(mapId);

            isLock = mapStatus == MapStatus.Lock;
            // The first map of an area also waits for the slot's stars, unless the area was bought.
            isAreaLock = WorldMapParameter.Instance.IsFirstMissionOfArea(mapId) && !UserData.Instance.HasUnlockedMap(mapId)
                && UserData.Instance.StarCount < WorldMapParameter.Instance.GetStarCountRequirement(mapId);
            // The test config opens every map whatever the slot says.
            if (Singleton<TestConfig>.Instance.UnlockAllMaps)
            {
                isLock = false;
                isAreaLock = false;
            }

            lockIcon.SetActive(isLock || isAreaLock);
            // The status value is the star count; Lock is below zero and shows none.
            starsGroupController.Init((int)mapStatus);
        }

        public override void OnClick()
        {
            base.OnClick();

            if (isLock)
                return;
            if (isAreaLock)
            {
                Singleton<PlatformEvent>.Instance.BuyArea(mapId);
                return;
            }

            UISoundManager.Instance.PlayClick();
            SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.Open(mapId);

            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_WMAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CLICK_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticLabelName = KeyAnalytics.LABE_SELECT_MAP_BUTTON;
            Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
        }
    }
}
