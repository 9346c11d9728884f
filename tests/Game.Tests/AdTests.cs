/*
 * Exercises the interstitial ad flow end to end through the host's command runner: loading from
 * the ad server, showing the image in Canvas/AdPanel, saving it under persistentDataPath, closing,
 * click-through, showing the saved ad after a reboot against an unreachable server, and reporting
 * failures. Await is the shared helper, issuing commands and then sleeping in 0.1 s steps until a
 * marker line is printed, because loading finishes asynchronously. Answering starts a one-shot
 * local HTTP server so a test can feed the game any ad payload it likes.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AdServer;
using Dortavex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class AdTests : HostTest
    {
        private const string Panel = "Canvas/AdPanel";

        /// <summary>
        /// Returns everything printed whether or not the marker appeared; after 10 s of wall-clock
        /// time it stops waiting, so a missing marker surfaces as the caller's failing assertion
        /// instead of a hang.
        /// </summary>
        private static string Await(string until, params string[] commands)
        {
            string printed = Run(commands);
            for (var clock = Stopwatch.StartNew(); !printed.Contains(until) && clock.Elapsed.TotalSeconds < 10;)
            {
                printed += Run("sleep 0.1");
            }
            return printed;
        }

        [Fact]
        public void StartLoadsSavesAndShowsAd()
        {
            string printed = Await("Ad Opened", "load interstitial");
            Assert.Contains("/v2/ad/show/adunit-u1-Interstitial-11/sdfsdfd/Lanscape", printed);
            Assert.Contains("Ad: Dortavex.ImageInterstitial", printed);
            Assert.Contains("Load Ad Done", printed);
            RawImage media = Host.Find<RawImage>(Panel + "/AdMedia");
            // The texture keeps the downloaded image's 480x320 size, and the RawImage is sized to
            // match it.
            Assert.Equal((480, 320), (media.texture.width, media.texture.height));
            Assert.Equal(new Vector2(480, 320), media.rectTransform.sizeDelta);
            Assert.True(Shown(Panel) && media.enabled);
            // Saving is checked here because SavedAdLoadsBackAfterRestart relies on this file
            // after its reboot.
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ixnenexInterstitial.ad")));
        }

        [Fact]
        public void CloseHidesAndClickOpensDestination()
        {
            Await("Ad Opened", "load interstitial");
            Run("click " + Panel + "/CloseButton");
            Assert.False(Shown(Panel));
            // LoadButton fetches a new ad, so the test waits for Ad Opened again before checking
            // the panel.
            Await("Ad Opened", "click Canvas/LoadButton");
            Assert.True(Shown(Panel));
            Run("click " + Panel + "/AdMedia");
            Assert.False(Shown(Panel));
            Assert.Equal(new[] { AdServerStandIn.RootUrl + "/landing" }, Engine.OpenedUrls);
        }

        [Fact]
        public void SavedAdLoadsBackAfterRestart()
        {
            Await("Ad Opened", "load interstitial");
            // Port 1 on loopback is expected to refuse connections, so after this reboot only the
            // saved copy can supply an ad.
            Host.Boot("http://127.0.0.1:1");
            // The load request goes to the dead server; after that, only LoadSavedButton can fill
            // the panel, using the file saved before the reboot.
            Run("load interstitial", "click Canvas/LoadSavedButton");
            Assert.True(Shown(Panel));
            Texture media = Host.Find<RawImage>(Panel + "/AdMedia").texture;
            Assert.Equal((480, 320), (media.width, media.height));
            Run("click " + Panel + "/AdMedia");
            Assert.Equal(new[] { AdServerStandIn.RootUrl + "/landing" }, Engine.OpenedUrls);
        }

        [Fact]
        public void FailuresReachOnAdFailedToLoad()
        {
            string root = AdServerStandIn.RootUrl;
            // There are two sources of failure. A URL that answers ad_unit_not_found, and an
            // unreachable port that yields request_fail. Each message must be printed before the
            // generic failure line.
            foreach (var (url, message) in new[] { (root + "/v2/ad/show/none/c/Portrait?", "ad_unit_not_found"), ("http://127.0.0.1:1", "request_fail") })
            {
                Host.Boot(url);
                // Inside brackets $ is literal, so [^$]* spans whatever text lies between the
                // message and the failure line.
                Assert.Matches("Mess: " + message + "[^$]*Failed to load ad", Await("Failed to load ad", "load interstitial"));
                Assert.False(Shown(Panel));
                // A failed load must be reported through the callback, never thrown.
                Assert.Empty(Engine.Exceptions);
            }
            // After the last failed load no ad is held, so ShowButton prints the failure instead
            // of opening the panel.
            Assert.Contains("Failed to load ad", Run("click Canvas/ShowButton"));
            Assert.False(Shown(Panel));
        }

        private static HttpListener Answering(string data)
        {
            // Binding to port 0 lets the OS pick a free port; the probe is stopped so that
            // HttpListener can take that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
            probe.Stop();
            listener.Start();
            // The payload is wrapped in the server envelope with status 0 and message success, so
            // parsing reaches the data part.
            byte[] body = Encoding.UTF8.GetBytes("{\"status\":0,\"message\":\"success\",\"data\":" + data + "}");
            // Exactly one request is answered; the caller's using block disposes the listener
            // afterwards.
            Task.Run(async () =>
            {
                HttpListenerContext context = await listener.GetContextAsync();
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            return listener;
        }

        [Fact]
        public void BannersAndFailedMediaReachOnAdFailedToLoad()
        {
            string banner = "{\"type\":\"TextBanner\",\"width\":320,\"height\":50,\"iconUrl\":\"" + AdServerStandIn.RootUrl + "/media/50x50.png\"}";
            // For a TextBanner the media URI is its icon URL.
            Assert.Equal(AdServerStandIn.RootUrl + "/media/50x50.png", Ad.JsonToAd(banner).getMediaUri().AbsoluteUri);
            string missing = "{\"type\":\"ImageInterstitial\",\"width\":320,\"height\":480,\"imageUrl\":\"" + AdServerStandIn.RootUrl + "/media/gone.png\"}";
            foreach (string data in new[] { banner, missing })
            {
                using (HttpListener server = Answering(data))
                {
                    Host.Boot(server.Prefixes.First() + "show?");
                    Assert.Contains("Failed to load ad", Await("Failed to load ad", "load interstitial"));
                    Assert.False(Shown(Panel));
                }
            }
        }

        [Fact]
        public void BlockedAdsRequestNothing()
        {
            Middle.Config.Instance.BlockAds = true;
            // With BlockAds set, loading prints no request line at all.
            Assert.DoesNotContain("Request start", Run("load interstitial"));
            Assert.False(Shown(Panel));
        }
    }
}
