// Stand-in for BestHTTP's HTTPManager (BestHTTP plug-in, not available here).
using System;

namespace BestHTTP
{
    public static class HTTPManager
    {
        public static TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);

        internal static int Generation;

        static HTTPManager()
        {
            UnityEngine.Engine.Resetting += () => Generation++;
        }
    }
}
