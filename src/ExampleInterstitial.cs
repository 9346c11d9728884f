/*
 * Unity component that requests an interstitial ad on Start unless a config flag blocks ads, then
 * saves and shows it as soon as it loads. The other listener callbacks only log.
 */
using UnityEngine;
using Dortavex;

public class ExampleInterstitial : MonoBehaviour, AdListener {
    [SerializeField] private InterstitialAd ad;

    #region implement from admanger
    void AdListener.onAdLoaded() {
        Debug.Log("Adfresh: Load Ad Done");
        ad.SaveAdToExternalStorage();
        this.ShowAd();
    }

    void AdListener.onAdFailedToLoad(string mess) {
        Debug.Log("Adfresh: Failed to load ad");
    }

    void AdListener.onAdOpened() {
        Debug.Log("Adfresh: Ad Opened, see it on screen");
    }

    void AdListener.onAdClosed() {
        Debug.Log("Adfresh: Ad Closed ");
    }

    void AdListener.onAdStart() {
        Debug.Log("Adfresh: Ad Closed ");
    }
    #endregion

    private void Start () {
        // When ads are blocked, no listener is set and no load is requested, so none of the
        // callbacks will run.
        if (Middle.Config.Instance.BlockAds) return;
        this.LoadAd();
    }

    public void LoadAd() {
        AdRequest request = new AdRequest();
        request.clientKey = "sdfsdfd";
        request.sdkKey = "adunit-u1-Interstitial-11";

        // The listener is registered before loading so that the load callbacks reach this
        // component.
        ad.SetListener(this);
        ad.LoadAd(request);
    }

    public void ShowAd() {
        ad.ShowAd();
    }

    public void OnAdRequestDone(int code, string mess, Ad ad) {
        Debug.Log("Code : " + code);
        Debug.Log("Mess : " + mess);
        Debug.Log("Ad : " + ad);
    }
}
