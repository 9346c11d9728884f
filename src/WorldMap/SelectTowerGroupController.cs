using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// The towers to choose from, one icon per tower id. A tap on an unlocked tower puts it into a
    /// free slot of the TowerSlectedGroupController, or takes it back out when it is already there.
    /// </summary>
    public class SelectTowerGroupController : GroupController
    {
        [SerializeField]
        private List<UISprite> towerIcons = new List<UISprite>();
        [SerializeField]
        private List<GameObject> lockIcons = new List<GameObject>();

        private Color normalColor = Color.white;
        private Color selectedColor = new Color(1.0f, 1.0f, 1.0f, 0.3f);

        private void Start()
        {
            UpdateView();
        }

        public void OnClickTower(int towerId)
        {
            if (!IsUnlock(towerId))
                return;

            UISoundManager.Instance.PlayClick();

            TowerSlectedGroupController towerSlectedGroupController = SingletonMonoBehaviour<MapLevelGroupManager>.Instance.towerSlectedGroupController;
            if (towerSlectedGroupController.IsSelected(towerId))
            {
                towerSlectedGroupController.Remove(towerId);
            }
            else if (!towerSlectedGroupController.fullSlot)
            {
                towerSlectedGroupController.Add(towerId);
            }
        }

        /// <summary>
        /// Locked and chosen towers are dimmed; locked ones also show their lock.
        /// </summary>
        public void UpdateView()
        {
            TowerSlectedGroupController towerSlectedGroupController = SingletonMonoBehaviour<MapLevelGroupManager>.Instance.towerSlectedGroupController;
            for (int towerId = 0; towerId < towerIcons.Count; towerId++)
            {
                bool isUnlock = IsUnlock(towerId);
                lockIcons[towerId].SetActive(!isUnlock);
                towerIcons[towerId].color = isUnlock && !towerSlectedGroupController.IsSelected(towerId) ? normalColor : selectedColor;
            }
        }

        private bool IsUnlock(int towerId)
        {
            // The test config overrides the slot's unlock status for every tower.
            if (Singleton<TestConfig>.Instance.UnlockAllTowers)
                return true;

            return Middle.MiddleDelivery.Instance.GetUnlockTowerStatus(towerId);
        }
    }
}
