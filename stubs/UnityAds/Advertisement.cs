// Stand-in for Unity Ads' Advertisement, ShowOptions and ShowResult (Unity Ads service, not available here).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool showing;

        static Advertisement()
        {
            Engine.Resetting += () => showing = false;
        }

        public static bool IsReady()
        {
            return !showing;
        }

        /// <summary>
        /// No ad is shown, and Show always reports Finished, never Skipped or Failed.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads: show " + (placementId ?? "default placement"));
            showing = true;
            Engine.RunOnMainLoop(() =>
            {
                showing = false;
                if (showOptions != null && showOptions.resultCallback != null)
                {
                    showOptions.resultCallback(ShowResult.Finished);
                }
            });
        }
    }
}
