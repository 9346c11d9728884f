/*
 * Shows a full-screen interstitial ad in a Unity UI panel, either fetched over the network or
 * restored from the app's persistent data folder. LoadAd sends a request whose callback keeps only
 * interstitial ads, and a coroutine then downloads the media into the image and sets the loaded
 * flag that ShowAd checks. Each outcome is reported to a listener, which is a default one until
 * SetListener replaces it. Hiding the canvas also clears the loaded flag, so a loaded ad can be
 * shown once before it must be loaded again.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Dortavex {
    public class InterstitialAd : MonoBehaviour {
        private Interstitial ad;

        [UnityEngine.SerializeField] private UnityEngine.UI.RawImage adMedia;
        [UnityEngine.SerializeField] private UnityEngine.UI.Button btClose;
        [UnityEngine.SerializeField] private UnityEngine.UI.RawImage rawImage;
        [UnityEngine.SerializeField] private UnityEngine.GameObject panel;

        private Texture texture;
        /// <summary>
        /// Set once the media is in the texture; HideAdCanvas clears it, both in Start and on every
        /// close.
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// Setting a default here and ignoring null in SetListener keeps Listener non-null for
        /// every callback.
        /// </summary>
        public InterstitialAd() {
            Listener = new DefaultAdListener();
        }

        private AdListener Listener { get; set; }

        void Start() {
            Debug.Log("On Start");
            HideAdCanvas();
            btClose.onClick.AddListener(() => {
                CloseAd();
            });
            Listener.onAdStart();
            panel.SetActive(false);
        }

        public void SetListener(AdListener listener) {
            if (listener != null) {
                Listener = listener;
            }
        }

        public void LoadAd(AdRequest request) {
            AdLoader loader = new AdLoader(OnAdRequestDone);
            loader.Send(request);
        }

        public void SaveAdToExternalStorage() {
            // Video ads are skipped because their media never reaches the texture; an image ad is
            // saved as JSON plus a JPEG of the displayed texture.
            if (ad != null && ad.getAdType() != AdType.VideoInterstitial) {
                if (adMedia.texture != null) {
                    string json = Ad.ToJsonString(ad);
                    byte[] jp = (adMedia.texture as Texture2D).EncodeToJPG();

                    File.WriteAllText(getAdPath(), json);
                    File.WriteAllBytes(getAdMediaPath(), jp);
                }
            }
        }

        /// <summary>
        /// Reads back the two files SaveAdToExternalStorage writes, and only a missing file is
        /// caught. The texture starts at the ad's stored width and height, and LoadImage then
        /// resizes it to the JPEG's own size.
        /// </summary>
        public void LoadAdFromExternalStorage() {
            try {
                string json = File.ReadAllText(getAdPath());
                this.ad = Ad.JsonToAd(json) as Interstitial;

                byte[] jp = File.ReadAllBytes(getAdMediaPath());
                Texture2D t = new Texture2D(ad.width, ad.height);
                t.LoadImage(jp);
                this.adMedia.texture = t;

                if (ad != null && jp != null) {
                    isLoaded = true;
                    Listener.onAdLoaded();
                }
            } catch (FileNotFoundException e) {
                Debug.Log(e.ToString());
            }
        }

        public void AdClick() {
            CloseAd();
            if (ad != null) {
                Application.OpenURL(ad.destination);
            }
        }

        /// <summary>
        /// There are three outcomes: no ad gives "ad_load_fail", an ad whose media isn't ready or
        /// was already shown and closed gives "ad_is_loading", and otherwise the ad is shown.
        /// </summary>
        public void ShowAd() {
            if (ad == null) {
                Listener.onAdFailedToLoad("ad_load_fail");
            } else if (isLoaded) {
                ShowAdCanvas();
                Listener.onAdOpened();
                panel.SetActive(true);
            } else {
                Listener.onAdFailedToLoad("ad_is_loading");
            }
        }

        public void CloseAd() {
            HideAdCanvas();
            Listener.onAdClosed();
            panel.SetActive(false);
        }

        private void ShowAdCanvas() {
            Debug.Log("show Ad Canvas");
            adMedia.enabled = true;

            btClose.enabled = true;
            btClose.GetComponentInChildren<CanvasRenderer>().SetAlpha(1.0f);
            btClose.GetComponentInChildren<Text>().color = Color.black;
        }

        /// <summary>
        /// The close button is disabled and made invisible through alpha zero and clear text, and
        /// it stays active in the hierarchy.
        /// </summary>
        private void HideAdCanvas() {
            Debug.Log("Hide Ad Canvas");
            isLoaded = false;
            adMedia.enabled = false;

            btClose.enabled = false;
            btClose.GetComponentInChildren<CanvasRenderer>().SetAlpha(0.0f);
            btClose.GetComponentInChildren<Text>().color = Color.clear;
        }

        private void OnAdRequestDone(int code, string mess, Ad ad) {
            Debug.Log("Code : " + code + " \n Mess: " + mess + " \n  Ad: " + ad);
            // Any nonzero code is a failure and its message is passed to the listener, as is an ad
            // that is not an interstitial.
            if (code != 0) {
                Listener.onAdFailedToLoad(mess);
            } else if (!(ad is Interstitial)) {
                Listener.onAdFailedToLoad("ad_load_fail");
            } else {
                this.ad = (Interstitial)ad;
                LoadAdMedia();
            }
        }

        private void LoadAdMedia() {
            StartCoroutine(coLoadAdMedia());
        }

        /// <summary>
        /// Waits for the download to finish. On an error it reports the error and stops without
        /// calling onAdLoaded. For a video ad isLoaded is not set here, yet onAdLoaded still fires.
        /// </summary>
        private IEnumerator coLoadAdMedia() {
            var www = new WWW(ad.getMediaUri().AbsoluteUri);
            while (!www.isDone) {
               yield return www;
            }
            if (!string.IsNullOrEmpty(www.error)) {
                Listener.onAdFailedToLoad(www.error);
                www.Dispose();
                yield break;
            }
            if (ad.getAdType() == AdType.VideoInterstitial) {
                Debug.Log("ixnenex video");
            } else {
                Debug.Log("ixnenex !video");
                // A new ARGB32 texture sized to the download is filled by LoadImageIntoTexture.
                // The image rect is then sized to the ad's declared width and height, not to the
                // image's.
                this.adMedia.texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB32, false);
                isLoaded = true;
                www.LoadImageIntoTexture(this.adMedia.texture as Texture2D);
            }
            www.Dispose();
            www = null;
            this.adMedia.rectTransform.sizeDelta = new Vector2(ad.width, ad.height);
            Listener.onAdLoaded();
        }

        /// <summary>
        /// Only one saved ad is kept, and each save overwrites both files in the persistent data
        /// folder.
        /// </summary>
        private string getAdMediaPath() {
            return Application.persistentDataPath + "/ixnenexInterstitial.image";
        }

        private string getAdPath() {
            return Application.persistentDataPath + "/ixnenexInterstitial.ad";
        }
    }
}
