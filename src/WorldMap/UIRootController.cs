using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Root of the world map screen: holds its popups, reads the chosen slot when no slot was read
    /// yet, and plays the menu music.
    /// </summary>
    public class UIRootController : SingletonMonoBehaviour<UIRootController>
    {
        public ClosablePopupController creditPopupController;
        public MapLevelPopupController mapLevelPopupController;
        public PanelQuitGamePopupController quitGamePopupController;
        public ClosablePopupController shopPopupController;

        /// <summary>
        /// The slot is read in Awake, so the map buttons find their status in their Start.
        /// </summary>
        private void Awake()
        {
            if (Middle.Config.Instance.IsReadedSlotData != true)
                Data.ReadWriteData.Instance.ReadSlotData(Middle.UserData.Instance.SlotIdSelecting);
        }

        private void Start()
        {
            MenuBackgroundMusic.Instance.Play();

            Singleton<PlatformEvent>.Instance.analyticViewname = KeyAnalytics.VIEW_WORLD_MAP;
            Singleton<PlatformEvent>.Instance.analyticView.Invoke();
        }
    }
}
