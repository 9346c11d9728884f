/*
 * Image banner whose media URI is imageUrl; new Uri throws if imageUrl is null or not absolute.
 */
using System;

namespace Dortavex
{
    internal class ImageBanner : Banner
    {
        public string imageUrl { get; set; }

        public override Uri getMediaUri()
        {
            return new Uri(imageUrl);
        }
    }
}
