// Stand-in for the Dortavex ad server (Dortavex's back end, not reachable here): serves interstitial ads on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace AdServer
{
    public static class AdServerStandIn
    {
        public const string InterstitialAdUnit = "adunit-u1-Interstitial-11";
        private const string ShowPath = "/v2/ad/show/";
        private const string MediaPath = "/media/";

        private static HttpListener listener;

        public static string RootUrl { get; private set; }

        public static string ShowUrl
        {
            get { return RootUrl == null ? null : RootUrl + "/v2/ad/show"; }
        }

        public static string Start(int port = 0)
        {
            Stop();
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint) probe.LocalEndpoint).Port;
                probe.Stop();
            }
            RootUrl = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(RootUrl + "/");
            listener.Start();
            HttpListener running = listener;
            Task.Run(() => Serve(running));
            return ShowUrl;
        }

        public static void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
                RootUrl = null;
            }
        }

        private static async Task Serve(HttpListener running)
        {
            while (running.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await running.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (HttpListenerException)
                {
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod == "GET" && path.StartsWith(ShowPath))
            {
                string[] parts = path.Substring(ShowPath.Length).Split('/');
                if (parts.Length == 3)
                {
                    Write(response, 200, "application/json", Encoding.UTF8.GetBytes(ShowAd(parts[0], parts[2])));
                    return;
                }
            }
            if (context.Request.HttpMethod == "GET" && path.StartsWith(MediaPath) && path.EndsWith(".png"))
            {
                string[] size = path.Substring(MediaPath.Length, path.Length - MediaPath.Length - 4).Split('x');
                int width;
                int height;
                if (size.Length == 2 && int.TryParse(size[0], out width) && int.TryParse(size[1], out height)
                    && width > 0 && height > 0)
                {
                    Write(response, 200, "image/png", new UnityEngine.Texture2D(width, height).EncodeToPNG());
                    return;
                }
            }
            Write(response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        private static string ShowAd(string sdkKey, string orientation)
        {
            if (sdkKey != InterstitialAdUnit)
            {
                return "{\"status\":1,\"message\":\"ad_unit_not_found\",\"data\":null}";
            }
            int width = 320;
            int height = 480;
            if (orientation == "Lanscape")
            {
                width = 480;
                height = 320;
            }
            return "{\"status\":0,\"message\":\"success\",\"data\":{"
                + "\"type\":\"ImageInterstitial\","
                + "\"width\":" + width + ",\"height\":" + height + ","
                + "\"destination\":\"" + RootUrl + "/landing\","
                + "\"imageUrl\":\"" + RootUrl + MediaPath + width + "x" + height + ".png\"}}";
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
