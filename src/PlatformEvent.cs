/*
 * Holds one shared set of UnityEvents for in-app purchases, ads and analytics, together with the
 * values their listeners need. Code elsewhere subscribes to these events, and callers set the
 * related fields before invoking an event. Each event starts with no listeners, and invoking it
 * then does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformEvent : Singleton<PlatformEvent>
{
    /// <summary>
    /// This is the map id of the mission being bought, and it is set only by BuyArea.
    /// </summary>
    public int misionId;
    public long analyticValue;

    public UnityEngine.Events.UnityEvent initInAppPurchase = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent restoreInAppPurchase = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyRemoveAds = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyAll = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyUpdate1items = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyWeaponGravityField = new UnityEngine.Events.UnityEvent();
    
    public UnityEngine.Events.UnityEvent buyTower8 = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyTower9 = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyTower10 = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyTower11 = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyTower12 = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent buyTower13 = new UnityEngine.Events.UnityEvent();

    public UnityEngine.Events.UnityEvent buyMission = new UnityEngine.Events.UnityEvent();

    public void BuyArea( int mapId )
    {
        // The id is stored before Invoke, so buyMission listeners read the new value when they
        // run.
        misionId = mapId;
        buyMission.Invoke();
    }

    public UnityEngine.Events.UnityEvent hideBannerAds = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent showBannerAds = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent showInterstitalAds = new UnityEngine.Events.UnityEvent();

    /// <summary>
    /// These three events take no arguments, so their data travels through analyticValue and the
    /// string fields below.
    /// </summary>
    public UnityEngine.Events.UnityEvent analyticView = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent analyticEvent = new UnityEngine.Events.UnityEvent();
    public UnityEngine.Events.UnityEvent analyticEventStartGame = new UnityEngine.Events.UnityEvent();

    /// <summary>
    /// These values start as empty strings and are public for listeners to read. This class neither
    /// sets nor reads them.
    /// </summary>
    public string analyticViewname = string.Empty;

    public string analyticCataloryName = string.Empty;
    public string analyticActionName = string.Empty;
    public string analyticLabelName = string.Empty;

    public string analyticKeyName = string.Empty;
    public string analyticValName = string.Empty;
}
