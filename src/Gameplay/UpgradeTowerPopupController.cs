/*
 * Drives the tower upgrade popup. Init binds it to a selected TowerController, opens it and fills
 * the fixed texts. While the popup is open, Update refreshes the damage, hellfire and
 * upgrade-button state every frame. The upgrade, sell, hellfire and click-outside actions deselect
 * the tower and close the popup. Close also closes the tower information popup and deactivates
 * this GameObject.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
    public class UpgradeTowerPopupController : PopupController
    {
        #region Attribute

        [SerializeField] private Text towerName;
        [SerializeField] private Text towerDamage;
        [SerializeField] private Text towerRange;
        [SerializeField] private Text towerReload;
        [SerializeField] private Text upgradeText;
        [SerializeField] private Text sellText;
        [SerializeField] private Text decreptionText;
        [SerializeField] private Text towerLevel;
        [SerializeField] private Text hellfireReload;
        [SerializeField] private Text lableDamage;
        [SerializeField] private Text lableRange;
        [SerializeField] private Text lableReloadHellfire;

        [SerializeField] private TowerInformationPopupController towerInformationPopupController;

        [SerializeField] private HellfireButtonController hellfireButtonController;

        [SerializeField] private UpgradeButtonController upgradeButtonController;

        #endregion

        #region Private Variables

        private Parameter.Tower towerParameter;

        private bool canHellfire = true;

        private int priceNextLevel;

        private CanUpgradeStatus canUpgrade;

        /// <summary>
        /// Reload time in seconds, computed in Init from the parameter's value in milliseconds; it
        /// is also the divisor for damage per second.
        /// </summary>
        private float reload;

        private DamageViewType damageViewType;

        private TowerController towerController;

        /// <summary>
        /// Levels are zero-based, so level 4 is the last one and is shown as "Lv 5/5".
        /// </summary>
        private int totalLevel = 5;

        #endregion
        public bool Active { get; set; }

        /// <summary>
        /// Points to the most recent instance whose Awake ran.
        /// </summary>
        public static UpgradeTowerPopupController Current { get; set; }

        private void Awake()
        {
            Current = this;
        }

        public void Init(TowerController towerController)
        {
            this.towerController = towerController;
            // Open runs before the texts are filled, so the popup's GameObject is already active
            // when the values are set.
            this.Open();
            towerParameter = towerController.GetTowerParameter();
            towerName.text = towerParameter.name;
            damageViewType = towerController.damageViewType;
            reload = towerParameter.reload / 1000f;
            towerRange.text = towerParameter.attackRangeMax.ToString();
            towerReload.text = reload.ToString() + " s";
            sellText.text = "Sell " + towerParameter.value;
            // For example, tower.level 2 is shown as "Lv 3/5".
            towerLevel.text = "Lv " + (towerController.tower.level + 1) + "/" + totalLevel;
            decreptionText.text = towerParameter.description;
            priceNextLevel = towerController.priceNextLevel;
            upgradeButtonController.Init(priceNextLevel);
        }

        public override void Update()
        {
            base.Update();
            // Nothing is refreshed while the popup is closed, and nothing is refreshed before Init
            // has supplied a tower.
            if (!isOpen) return;
            if (null != towerController)
            {
                UpdateHellFire();
                UpdateDamage();
                canUpgrade = towerController.GetUpgradeEnable();
                upgradeButtonController.UpdateStatusButton(canUpgrade);
                // A hellfire reload of -1 is shown as "---" instead of a time in seconds.
                if (towerController.GetHellfireReload() == -1)
                {
                    hellfireReload.text = "---";
                }
                else
                {
                    hellfireReload.text = towerController.GetHellfireReload() + "s";
                }
                // This runs after the status update above, so at max level the button shows
                // MaxUpgrade whatever GetUpgradeEnable returned.
                if ((towerController.tower.level + 1) == totalLevel)
                {
                    upgradeButtonController.UpdateStatusButton(CanUpgradeStatus.MaxUpgrade);
                }
            }
        }

        private void UpdateHellFire()
        {
            canHellfire = towerController.GetHellFireEnable();
            hellfireButtonController.UpdateStatusButton((canHellfire));
        }

        private void UpdateDamage()
        {
            int damage = towerController.GetFinalDamage();
            switch (damageViewType)
            {
                case DamageViewType.DmgPerSecend:
                    // Damage is divided by the reload in seconds and rounded; for example, 50
                    // damage with a 1.5 s reload shows 33.
                    damage = Mathf.RoundToInt(damage/reload);
                    break;
                case DamageViewType.DmgOneShoot:
                    // Damage is multiplied by the bullets fired per turn, so 20 damage with 3
                    // bullets shows 60. Any other view type shows the raw final damage.
                    damage *= towerController.GetComponent<TowerAttackController>().numberBulletInOneTurn;
                    break;
            }
            towerDamage.text = damage.ToString();
        }

        /// <summary>
        /// hàm thực hiện chức năng nâng cấp tháp
        /// </summary>
        public void OnUpgrade()
        {
            // This guard is needed because canUpgrade still holds GetUpgradeEnable's result even
            // when the button shows MaxUpgrade.
            if ((towerController.tower.level + 1) == totalLevel) return;
            // canUpgrade is the value cached by the last Update, not a fresh query.
            if (canUpgrade == CanUpgradeStatus.Upgrade)
            {
                towerController.UnChooseTower();
                towerController.Upgrade();
                Close();
            }
        }

        /// <summary>
        /// Hàm thực hiện chức năng bán tháp
        /// </summary>
        public void OnSell()
        {
            towerController.UnChooseTower();
            towerController.Sell();
            // Hides the range indicator drawn for this tower before the popup closes.
            GameplayManager.Current.towerRange.GetComponent<TowerRangeController>().HideRange(towerController.gameObject);
            Close();
        }

        /// <summary>
        /// Hàm thực hiện chức năng bắn tia hoả ngục
        /// </summary>
        public void OnHellfire()
        {
            towerController.UnChooseTower();
            towerController.HellFire();
            Close();
        }

        protected override void OnClickOutside()
        {
            base.OnClickOutside();

            // A click outside the popup deselects the tower, closes the popup and plays the close
            // sound.
            towerController.UnChooseTower();
            Close();
            UISoundManager.Instance.PlayClose();
        }

        public override void Close()
        {
            base.Close();
            // Active is set before SetActive so that the flag and the GameObject's visibility stay
            // in step.
            Active = false;
            towerInformationPopupController.Close();
            gameObject.SetActive(Active);
        }

        public override void Open()
        {
            base.Open();
            Active = true;
            gameObject.SetActive(Active);
        }

        public void OnClickInforButton()
        {
            ToggleInforPupop();
        }

        private void ToggleInforPupop()
        {
            // The information popup is toggled independently, but Close on this popup always
            // closes it as well.
            towerInformationPopupController.Toggle();
        }
    }
}
