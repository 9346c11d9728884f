/*
 * A shared store of shop items keyed by product key string, with constant and array keys for
 * restore, ad removal, bundles, a weapon and towers. Each key is registered once. Looking up an
 * unknown key logs an error and returns a fresh ShopItem.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
    public class ShopParameter : Singleton<ShopParameter>
    {

        public const string KeyRestore = "restore";
        public const string KeyRemoveAd = "remove_ads";
        public const string KeyBuyAll = "buy_all";
        public const string KeyUpdate1Items = "update1_items";
        public string[] KeyWeapon = new string[] { "weapon_1" };

        public string[] KeyTower = new string[] { "tower_8", "tower_9", "tower_10", "tower_11", "tower_12", "tower_13" };

        public Dictionary<string, ShopItem> dicShopItem = new Dictionary<string, ShopItem>();

        public void SetShopItem(string key, ShopItem shopItem)
        {
            // The first registration wins; later calls with the same key are ignored.
            if (!dicShopItem.ContainsKey(key))
            {
                dicShopItem.Add(key, shopItem);
            }
            else
            {
            }
        }

        public ShopItem GetShopItem(string key)
        {
            // A new item is returned for missing keys, so callers always get a ShopItem back.
            ShopItem ret = new ShopItem();
            if (dicShopItem.ContainsKey(key))
            {
                ret = dicShopItem[key];
            }
            else
            {
                Debug.LogError("Cannot contains key: " + key);
            }
            return ret;
        }
    }
}
