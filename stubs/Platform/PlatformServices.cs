// Stand-in for the platform services behind PlatformEvent (analytics, store and ad SDKs, not available here).
using Middle;
using UnityEngine;
using UnityEngine.Events;

namespace Platform
{
    public static class PlatformServices
    {
        private static PlatformEvent attached;
        private static bool approveNext;

        static PlatformServices()
        {
            Engine.Resetting += () => approveNext = false;
        }

        public static void Attach()
        {
            PlatformEvent events = Singleton<PlatformEvent>.Instance;
            if (attached == events)
            {
                return;
            }
            attached = events;

            events.analyticView.AddListener(() =>
                Debug.Log("[Analytics] view: " + events.analyticViewname));
            events.analyticEvent.AddListener(() =>
                Debug.Log("[Analytics] event: category=" + events.analyticCataloryName + " action=" + events.analyticActionName
                          + " label=" + events.analyticLabelName + " value=" + events.analyticValue));
            events.analyticEventStartGame.AddListener(() =>
                Debug.Log("[Analytics] start game: category=" + events.analyticCataloryName + " action=" + events.analyticActionName
                          + " label=" + events.analyticLabelName + " " + events.analyticKeyName + "=" + events.analyticValName
                          + " mission=" + events.misionId));

            events.showBannerAds.AddListener(() => Debug.Log("[Ads] show banner requested"));
            events.hideBannerAds.AddListener(() => Debug.Log("[Ads] hide banner requested"));
            events.showInterstitalAds.AddListener(() => Debug.Log("[Ads] show interstitial requested"));

            events.initInAppPurchase.AddListener(() => Debug.Log("[Store] initialised"));
            Sell(events.restoreInAppPurchase, "restore", () => Config.Instance.Restore = true);
            Sell(events.buyRemoveAds, "remove ads", () => Config.Instance.BlockAds = true);
            Sell(events.buyAll, "buy all", () => Config.Instance.BuyAll = true);
            Sell(events.buyUpdate1items, "update 1 items", () => Config.Instance.Update1 = true);
            Sell(events.buyWeaponGravityField, "weapon 1 (gravity field)", () => UserData.Instance.SetWeaponLockStatus(1));
            SellTower(events.buyTower8, 8);
            SellTower(events.buyTower9, 9);
            SellTower(events.buyTower10, 10);
            SellTower(events.buyTower11, 11);
            SellTower(events.buyTower12, 12);
            SellTower(events.buyTower13, 13);
            events.buyMission.AddListener(() =>
            {
                int mapId = events.misionId;
                Answer("mission " + mapId, () => UserData.Instance.SetAreaStatus(mapId));
            });
        }

        public static void ApproveNextPurchase()
        {
            approveNext = true;
        }

        private static void SellTower(UnityEvent request, int towerId)
        {
            Sell(request, "tower " + towerId, () => UserData.Instance.SetTowerLockStatus(towerId, true));
        }

        private static void Sell(UnityEvent request, string item, System.Action grant)
        {
            request.AddListener(() => Answer(item, grant));
        }

        private static void Answer(string item, System.Action grant)
        {
            if (!approveNext)
            {
                Debug.Log("[Store] " + item + ": not paid, nothing unlocked");
                return;
            }
            approveNext = false;
            Debug.Log("[Store] " + item + ": paid, unlocked");
            grant();
        }
    }
}
