// Stand-in for the platform services behind PlatformEvent (analytics, store and ad SDKs, not available here).
using UnityEngine;
using UnityEngine.Events;

namespace Platform
{
    public static class PlatformServices
    {
        private static PlatformEvent attached;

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
            Unpaid(events.restoreInAppPurchase, "restore");
            Unpaid(events.buyRemoveAds, "remove ads");
            Unpaid(events.buyAll, "buy all");
            Unpaid(events.buyUpdate1items, "update 1 items");
            Unpaid(events.buyWeaponGravityField, "weapon 1 (gravity field)");
            Unpaid(events.buyTower8, "tower 8");
            Unpaid(events.buyTower9, "tower 9");
            Unpaid(events.buyTower10, "tower 10");
            Unpaid(events.buyTower11, "tower 11");
            Unpaid(events.buyTower12, "tower 12");
            Unpaid(events.buyTower13, "tower 13");
            events.buyMission.AddListener(() => Debug.Log("[Store] mission " + events.misionId + ": not paid, nothing unlocked"));
        }

        private static void Unpaid(UnityEvent request, string item)
        {
            request.AddListener(() => Debug.Log("[Store] " + item + ": not paid, nothing unlocked"));
        }
    }
}
