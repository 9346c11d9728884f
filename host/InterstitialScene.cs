/*
 * Builds the interstitial ad scene in code: a camera, then a canvas holding the ad with its
 * example component, an ad panel with a clickable media image and a close button, and three
 * buttons targeting LoadAd and ShowAd on the example and LoadAdFromExternalStorage on the ad.
 */
using Dortavex;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public static class InterstitialScene
    {
        public const string Name = "interstitial";

        public static void Build()
        {
            Common.Camera();
            GameObject canvas = Wire.Obj("Canvas", (Transform)null, typeof(Canvas));

            GameObject adObject = Wire.Obj("InterstitialAd", canvas);
            InterstitialAd ad = Wire.Add<InterstitialAd>(adObject);
            ExampleInterstitial example = Wire.Add<ExampleInterstitial>(adObject);
            // The example component is given this ad instance, and the load and show buttons below
            // target the example.
            Wire.Set(example, "ad", ad);

            GameObject panel = Wire.Obj("AdPanel", canvas, typeof(Image));
            GameObject media = Wire.Obj("AdMedia", panel, typeof(RawImage), typeof(Button));
            Wire.OnClick(media, ad, "AdClick");
            GameObject close = Wire.Button(panel, "CloseButton", "CLOSE");
            // One RawImage serves as both the ad media and the raw image.
            Wire.Set(ad, "adMedia", media.GetComponent<RawImage>());
            Wire.Set(ad, "rawImage", media.GetComponent<RawImage>());
            Wire.Set(ad, "btClose", close.GetComponent<Button>());
            Wire.Set(ad, "panel", panel);

            Wire.Button(canvas, "LoadButton", "LOAD AD", example, "LoadAd");
            Wire.Button(canvas, "ShowButton", "SHOW AD", example, "ShowAd");
            Wire.Button(canvas, "LoadSavedButton", "LOAD SAVED AD", ad, "LoadAdFromExternalStorage");
        }
    }
}
