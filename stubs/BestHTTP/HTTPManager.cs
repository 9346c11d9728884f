// Stand-in for BestHTTP's HTTPManager (BestHTTP plug-in, not available here).
using System;
using System.Collections.Generic;

namespace BestHTTP
{
    public static class HTTPManager
    {
        public static TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);

        internal static readonly Dictionary<Uri, HTTPResponse> Cache = new Dictionary<Uri, HTTPResponse>();

        internal static int Generation;

        static HTTPManager()
        {
            UnityEngine.Engine.Resetting += () =>
            {
                lock (Cache)
                {
                    Cache.Clear();
                    Generation++;
                }
            };
        }
    }
}
