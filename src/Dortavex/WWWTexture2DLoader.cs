/*
 * Starts an asynchronous HTTP request for a media URI and hands the raw response to the caller's
 * callback. No texture decoding happens here.
 */
using System;
using BestHTTP;

namespace Dortavex
{
    public class WWWTexture2DLoader
    {
        public WWWTexture2DLoader()
        {
        }

        public void LoadTexture(Uri uri, OnRequestFinishedDelegate callback)
        {
            // This sets the same static 30-second timeout as the ad loader.
            HTTPManager.ConnectTimeout = TimeSpan.FromSeconds(30);
            var req = new HTTPRequest(uri, callback);
            // Unlike ad requests, media downloads may be served from the cache.
            req.DisableCache = false;
            req.Send();
        }
    }
}
