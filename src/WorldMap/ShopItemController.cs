/*
 * Shows one shop entry and passes a tap on to the store. Init stores the type and id, builds the
 * ShopParameter key from them, names the object and fills the labels from that ShopItem. Reload
 * then reads the bought state: Config flags for ads, buy-all and update items, and MiddleDelivery
 * for weapons and towers. OnClick ignores an item already shown as bought. Otherwise it invokes
 * the PlatformEvent event chosen by the type (and, for towers, by the id), then reloads.
 */
using Parameter;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// One item of the shop grid. A tap asks the store for the item through its PlatformEvent
    /// purchase event; the store's answer unlocks it, and Reload then shows it as bought.
    /// </summary>
    public class ShopItemController : MonoBehaviour
    {
        [SerializeField]
        private UISprite icon;
        [SerializeField]
        private UILabel nameLabel;
        [SerializeField]
        private UILabel descriptionLabel;
        [SerializeField]
        private UILabel priceLabel;
        [SerializeField]
        private GameObject boughtIcon;

        /// <summary>
        /// Set only in Init, so Init has to run before OnClick, Buy or Reload rely on them.
        /// </summary>
        private ShopItemType type;
        private int id;
        /// <summary>
        /// Holds the result of the last Reload. OnClick trusts it, so it is only as fresh as that
        /// Reload.
        /// </summary>
        private bool isBought;

        /// <summary>
        /// The id is the tower id for a tower and the weapon id for a weapon, e.g. Tower 8 shows
        /// ShopParameter's "tower_8".
        /// </summary>
        public void Init(int index, ShopItemType type, int id, string spriteName)
        {
            this.type = type;
            this.id = id;

            // GetKey reads type and id, so both must be assigned above first.
            string key = GetKey();
            // Clones of the template share its name, so each item is named after its key.
            gameObject.name = key;
            icon.spriteName = spriteName;

            ShopItem shopItem = ShopParameter.Instance.GetShopItem(key);
            nameLabel.text = shopItem.name;
            descriptionLabel.text = shopItem.description;
            // The price comes from ShopParameter as a string and is shown as given.
            priceLabel.text = shopItem.price;

            Reload();
        }

        public void Reload()
        {
            isBought = GetBoughtStatus();
            boughtIcon.SetActive(isBought);
        }

        public void OnClick()
        {
            if (isBought)
                return;

            UISoundManager.Instance.PlayClick();
            Buy();
            // A store that answers at once has already unlocked the item here.
            Reload();
        }

        private void Buy()
        {
            PlatformEvent platformEvent = Singleton<PlatformEvent>.Instance;
            // A type with no case here invokes nothing.
            switch (type)
            {
                case ShopItemType.Restore:
                    platformEvent.restoreInAppPurchase.Invoke();
                    break;
                case ShopItemType.RemoveAds:
                    platformEvent.buyRemoveAds.Invoke();
                    break;
                case ShopItemType.BuyAll:
                    platformEvent.buyAll.Invoke();
                    break;
                case ShopItemType.Update1Items:
                    platformEvent.buyUpdate1items.Invoke();
                    break;
                // This case does not look at id: every weapon item invokes the gravity field
                // event.
                case ShopItemType.Weapon:
                    platformEvent.buyWeaponGravityField.Invoke();
                    break;
                case ShopItemType.Tower:
                    BuyTower(platformEvent);
                    break;
            }
        }

        private void BuyTower(PlatformEvent platformEvent)
        {
            // Only tower ids 8 to 13 have an event. For any other id the tap only plays the click
            // and reloads.
            switch (id)
            {
                case 8:
                    platformEvent.buyTower8.Invoke();
                    break;
                case 9:
                    platformEvent.buyTower9.Invoke();
                    break;
                case 10:
                    platformEvent.buyTower10.Invoke();
                    break;
                case 11:
                    platformEvent.buyTower11.Invoke();
                    break;
                case 12:
                    platformEvent.buyTower12.Invoke();
                    break;
                case 13:
                    platformEvent.buyTower13.Invoke();
                    break;
            }
        }

        private string GetKey()
        {
            // The fixed items have their own keys. Weapon id 2, for example, gives "weapon_2", and
            // the default case covers Tower.
            switch (type)
            {
                case ShopItemType.Restore:
                    return ShopParameter.KeyRestore;
                case ShopItemType.RemoveAds:
                    return ShopParameter.KeyRemoveAd;
                case ShopItemType.BuyAll:
                    return ShopParameter.KeyBuyAll;
                case ShopItemType.Update1Items:
                    return ShopParameter.KeyUpdate1Items;
                case ShopItemType.Weapon:
                    return "weapon_" + id;
                default:
                    return "tower_" + id;
            }
        }

        /// <summary>
        /// Restore can always be asked again.
        /// </summary>
        private bool GetBoughtStatus()
        {
            switch (type)
            {
                // The weapon and tower cases ask MiddleDelivery with the same id that built the
                // key.
                case ShopItemType.RemoveAds:
                    return Middle.Config.Instance.BlockAds;
                case ShopItemType.BuyAll:
                    return Middle.Config.Instance.BuyAll;
                case ShopItemType.Update1Items:
                    return Middle.Config.Instance.Update1;
                case ShopItemType.Weapon:
                    return Middle.MiddleDelivery.Instance.GetUnlockWeaponStatus(id);
                case ShopItemType.Tower:
                    return Middle.MiddleDelivery.Instance.GetUnlockTowerStatus(id);
                default:
                    return false;
            }
        }
    }
}
