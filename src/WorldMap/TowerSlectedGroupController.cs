using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// The tower slots of the battle, one icon per slot; there must be as many as the battle's
    /// TowerChooseController slots. The chosen tower ids are kept in GameData.towerIdsSelected, in
    /// slot order.
    /// </summary>
    public class TowerSlectedGroupController : GroupController
    {
        public bool fullSlot;

        [SerializeField]
        private List<UISprite> slotIcons = new List<UISprite>();

        private List<int> towerIds = new List<int>();

        private void Start()
        {
            UpdateSlots();
        }

        public bool IsSelected(int towerId)
        {
            return towerIds.Contains(towerId);
        }

        public void Add(int towerId)
        {
            towerIds.Add(towerId);
            UpdateSlots();
        }

        public void Remove(int towerId)
        {
            towerIds.Remove(towerId);
            UpdateSlots();
        }

        /// <summary>
        /// A tap on a filled slot gives its tower back; the towers after it move up one slot.
        /// </summary>
        public void OnClickSlot(int slotIndex)
        {
            if (slotIndex >= towerIds.Count)
                return;

            UISoundManager.Instance.PlayClick();
            Remove(towerIds[slotIndex]);
        }

        private void UpdateSlots()
        {
            for (int i = 0; i < slotIcons.Count; i++)
            {
                if (i < towerIds.Count)
                {
                    slotIcons[i].spriteName = "tower_icon_" + towerIds[i];
                    slotIcons[i].gameObject.SetActive(true);
                }
                else
                {
                    slotIcons[i].gameObject.SetActive(false);
                }
            }

            fullSlot = towerIds.Count >= slotIcons.Count;

            Gameplay.GameData.Instance.towerIdsSelected.Clear();
            Gameplay.GameData.Instance.towerIdsSelected.AddRange(towerIds);

            SingletonMonoBehaviour<MapLevelGroupManager>.Instance.selectTowerGroupController.UpdateView();

            // Start also needs the weapon slot; the weapon slot checks fullSlot the same way.
            bool weaponSelected = SingletonMonoBehaviour<MapLevelGroupManager>.Instance.specialWeaponSelectedButtonController.GetSelectedStatus();
            SingletonMonoBehaviour<UIRootController>.Instance.mapLevelPopupController.EnableStartButton(fullSlot && weaponSelected);
        }
    }
}
