using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// Single access point for the map screen's tower, skill and special weapon selection groups,
    /// which are assigned in the inspector.
    /// </summary>
    public class MapLevelGroupManager : SingletonMonoBehaviour<MapLevelGroupManager>
    {
        /// <summary>
        /// Selects the tower group controller.
        /// </summary>
        public SelectTowerGroupController selectTowerGroupController;
        // VVVVVVVVVVVVVVVVVVVVVV UI VVVVVVVVVVVVVVVVVVVVVV

        public TowerSlectedGroupController towerSlectedGroupController;

        /// <summary>
        /// Selects the skill group controller.
        /// </summary>
        public SelectSkillGroupController selectSkillGroupController;
        /// <summary>
        /// Specials the weapon selected button controller.
        /// </summary>
        public SpecialWeaponSelectedButtonController specialWeaponSelectedButtonController;
    }

}
