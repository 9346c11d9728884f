/*
 * Image interstitial whose media URI is imageUrl; new Uri throws if it is null or not absolute.
 */
using System;

namespace Dortavex
{
    class ImageInterstitial : Interstitial
    {
        public string imageUrl { get; set; }

        public override Uri getMediaUri()
        {
            return new Uri(imageUrl);
        }
    }
}
