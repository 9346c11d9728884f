// Stand-in for the Dortavex ad server (Dortavex's back end, not reachable here): serves interstitial ads on 127.0.0.1.
using System;
using System.IO;
using System.IO.Compression;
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
                    && width > 0 && height > 0 && width <= 4096 && height <= 4096)
                {
                    Write(response, 200, "image/png", BlankPng(width, height));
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
            else if (orientation != "Portrait")
            {
                return "{\"status\":2,\"message\":\"invalid_orientation\",\"data\":null}";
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

        private static byte[] BlankPng(int width, int height)
        {
            var raw = new byte[(width * 3 + 1) * height];
            for (int y = 0; y < height; y++)
            {
                int row = y * (width * 3 + 1);
                raw[row] = 0;
                for (int i = 1; i <= width * 3; i++)
                {
                    raw[row + i] = 255;
                }
            }
            byte[] compressed;
            using (var buffer = new MemoryStream())
            {
                using (var zlib = new ZLibStream(buffer, CompressionLevel.Optimal))
                {
                    zlib.Write(raw, 0, raw.Length);
                }
                compressed = buffer.ToArray();
            }
            var header = new byte[13];
            PutInt(header, 0, width);
            PutInt(header, 4, height);
            header[8] = 8;
            header[9] = 2;
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                Chunk(png, "IHDR", header);
                Chunk(png, "IDAT", compressed);
                Chunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            var bytes = new byte[data.Length + 12];
            PutInt(bytes, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, bytes, 4);
            Array.Copy(data, 0, bytes, 8, data.Length);
            PutInt(bytes, data.Length + 8, (int) Crc32(bytes, 4, data.Length + 4));
            png.Write(bytes, 0, bytes.Length);
        }

        private static void PutInt(byte[] bytes, int offset, int value)
        {
            bytes[offset] = (byte) (value >> 24);
            bytes[offset + 1] = (byte) (value >> 16);
            bytes[offset + 2] = (byte) (value >> 8);
            bytes[offset + 3] = (byte) value;
        }

        private static uint Crc32(byte[] bytes, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
