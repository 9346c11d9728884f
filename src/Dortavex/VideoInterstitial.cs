/*
 * Video interstitial whose media URI is videoUrl; new Uri throws if it is null or not absolute.
 */
using System;

namespace Dortavex
{
    class VideoInterstitial : Interstitial
    {
        public string videoUrl { get; set; }

        public override Uri getMediaUri()
        {
            return new Uri(videoUrl);
        }
    }
}
