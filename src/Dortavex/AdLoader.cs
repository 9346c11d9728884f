/*
 * Requests one ad from the server. Send builds a path from the request's keys and orientation and
 * fires an uncached HTTP request. OnRequestFinished then parses the status/message/data reply and
 * passes the status, the message and any decoded ad to the stored callback.
 */
using System;
using BestHTTP;
using LitJson;
using UnityEngine;

namespace Dortavex
{
    public class AdLoader
    {
        public AdLoader(OnAdRequestDone CallBack)
        {
            this.CallBack = CallBack;
        }

        public void Send(AdRequest ar)
        {
            Uri uri = BuildUri(ar);
            // ConnectTimeout is a static HTTPManager setting, so this 30-second value also applies
            // to every other request.
            HTTPManager.ConnectTimeout = TimeSpan.FromSeconds(30);
            var req = new HTTPRequest(uri, new OnRequestFinishedDelegate(OnRequestFinished));
            // Caching is off so that each call reaches the server for a fresh ad.
            req.DisableCache = true;
            req.Send();
            Debug.Log("Request start: " + req.CurrentUri);
            
        }

        public OnAdRequestDone CallBack { get; set; }

        public void OnRequestFinished(HTTPRequest request, HTTPResponse response)
        {
            if (response == null || !response.IsSuccess)
            {
                // Transport failures report status 1 with a fixed message and no ad.
                CallBack(1, "request_fail", null);
                return;
            }
            Debug.Log("Response Ad: " + response.DataAsText);
            JsonData dataAds = JsonMapper.ToObject(response.DataAsText);
            int status = (int) dataAds["status"];
            string msg = (string) dataAds["message"];
            JsonData dataAd = dataAds["data"];
            Ad ad = null;
            // Only status 0 decodes the data; other statuses pass the server's message with a null
            // ad.
            if (status == 0)
            {
                ad = Ad.JsonToAd(dataAd);
            
            }
            CallBack(status, msg, ad);
        }

        private Uri BuildUri(AdRequest ar)
        {
            var sdkKey = "sdkKey";
            var clientKey = "clientKey";
            var orient = ScreenOrientation.Portrait.ToString();
            // Null or empty keys fall back to the literal names "sdkKey" and "clientKey";
            // orientation stays Portrait only when ar is null.
            if (ar != null && ar.clientKey != null && ar.clientKey.Length > 0)
            {
                clientKey = ar.clientKey;
            }
            if (ar != null && ar.sdkKey != null && ar.sdkKey.Length > 0)
            {
                sdkKey = ar.sdkKey;
            }
            if (ar != null)
            {
                orient = ar.scrOrient.ToString();
            }
            // The environment variable overrides the built-in base URL. For sdkKey "abc", an empty
            // clientKey and Portrait, the appended path is /abc/clientKey/Portrait.
            var serverBaseUrl = Environment.GetEnvironmentVariable("DORTAVEX_AD_SERVER") ?? "https://api2.adserver.example/v2/ad/show";
            var uriPath = "/" + sdkKey + "/" + clientKey + "/"+ orient;

            return new Uri(serverBaseUrl + uriPath);
        }
    }
}
