// Stand-in for BestHTTP's HTTPRequest (BestHTTP plug-in, not available here).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
    public class HTTPRequest
    {
        private readonly OnRequestFinishedDelegate callback;

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            CurrentUri = uri;
            this.callback = callback;
        }

        public Uri Uri { get; private set; }

        public Uri CurrentUri { get; private set; }

        /// <summary>
        /// This stub stores DisableCache but never reads it; in BestHTTP it keeps the request out
        /// of the response cache.
        /// </summary>
        public bool DisableCache { get; set; }

        public HTTPRequest Send()
        {
            int generation = HTTPManager.Generation;
            TimeSpan connectTimeout = HTTPManager.ConnectTimeout;
            Task.Run(() => Deliver(Fetch(connectTimeout), generation));
            return this;
        }

        private HTTPResponse Fetch(TimeSpan connectTimeout)
        {
            var handler = new SocketsHttpHandler { ConnectTimeout = connectTimeout };
            using (var client = new HttpClient(handler))
            {
                try
                {
                    using (HttpResponseMessage message = client.GetAsync(Uri).GetAwaiter().GetResult())
                    {
                        byte[] data = message.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        CurrentUri = message.RequestMessage.RequestUri;
                        return new HTTPResponse((int) message.StatusCode, data);
                    }
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
                {
                    UnityEngine.Debug.Log("Request failed: " + Uri + " " + e.Message);
                    return null;
                }
            }
        }

        private void Deliver(HTTPResponse response, int generation)
        {
            UnityEngine.Engine.RunOnMainLoop(() =>
            {
                if (generation == HTTPManager.Generation && callback != null)
                {
                    callback(this, response);
                }
            });
        }
    }
}
