using Parameter;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// The details panel of the wiki: name, description and the numbers of the selected tower, enemy
    /// or weapon. Without an id it shows the item selected in that tab's list.
    /// </summary>
    public class WikiItemContentController : MonoBehaviour
    {
        [SerializeField]
        private UILabel nameLabel;
        [SerializeField]
        private UILabel descriptionLabel;
        [SerializeField]
        private UILabel infoLabel;

        public void ShowForTower()
        {
            ShowForTower(SingletonMonoBehaviour<WikiPopupManager>.Instance.wikiScrollViewTowerController.itemSelectedId);
        }

        /// <summary>
        /// The numbers are those of level 1; ranges are in hundredths of a world unit.
        /// </summary>
        public void ShowForTower(int towerId)
        {
            Tower tower = TowerParameter.Instance.GetTowerParameter(towerId, 0);
            nameLabel.text = tower.name;
            descriptionLabel.text = tower.description;
            infoLabel.text = "Damage: " + TowerParameter.Instance.GetDamage(towerId, 0)
                + "\nRange: " + TowerParameter.Instance.GetRangeMin(towerId, 0) + " - " + TowerParameter.Instance.GetRangeMax(towerId, 0)
                + "\nPrice: " + TowerParameter.Instance.GetPrice(towerId, 0)
                + "\nAir attack: " + (TowerParameter.Instance.GetIsAirAttack(towerId) ? "Yes" : "No");
        }

        /// <summary>
        /// The enemy list shows the enemies first and the bosses after them, so a list index is
        /// mapped to its enemy id the same way WikiEnemyButtonController does.
        /// </summary>
        public void ShowForEnemy()
        {
            WikiPopupManager wikiPopupManager = SingletonMonoBehaviour<WikiPopupManager>.Instance;
            int index = wikiPopupManager.wikiScrollViewEnemyController.itemSelectedId;
            int numberOfEnemys = wikiPopupManager.enemysId.Count;

            if (index < numberOfEnemys)
            {
                ShowForEnemy(wikiPopupManager.enemysId[index]);
            }
            else
            {
                ShowForEnemy(wikiPopupManager.bossesId[index - numberOfEnemys]);
            }
        }

        public void ShowForEnemy(int enemyId)
        {
            nameLabel.text = EnemyParameter.Instance.GetEnemyName(enemyId);
            descriptionLabel.text = EnemyParameter.Instance.GetEnemyDescription(enemyId);
            infoLabel.text = "Health: " + EnemyParameter.Instance.GetHealthPercent(enemyId) + "%"
                + "\nSpeed: " + EnemyParameter.Instance.GetSpeedPercent(enemyId) + "%"
                + (EnemyParameter.Instance.GetIsBoss(enemyId) ? "\nBoss" : "");
        }

        public void ShowForWeapon()
        {
            ShowForWeapon(SingletonMonoBehaviour<WikiPopupManager>.Instance.wikiScrollViewWeaponController.itemSelectedId);
        }

        /// <summary>
        /// Times are given in milliseconds and shown in seconds.
        /// </summary>
        public void ShowForWeapon(int weaponId)
        {
            nameLabel.text = WeaponParameter.Instance.GetWeaponName(weaponId);
            descriptionLabel.text = WeaponParameter.Instance.GetWeaponDescription(weaponId);
            infoLabel.text = "Damage: " + WeaponParameter.Instance.GetWeaponDamage(weaponId)
                + "\nRange: " + WeaponParameter.Instance.GetWeaponRange(weaponId)
                + "\nSlow: " + WeaponParameter.Instance.GetWeaponSlowPercent(weaponId) + "%"
                + "\nCooldown: " + WeaponParameter.Instance.GetWeaponCooldownTime(weaponId) / 1000f + "s";
        }
    }
}
