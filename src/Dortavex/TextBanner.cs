using System;

namespace Dortavex
{
    internal class TextBanner : Banner
    {
        private string headLine { get; set; }
        private string shortText { get; set; }
        private string longText { get; set; }
        private string iconUrl { get; set; }

        /// <summary>
        /// The icon is the media to download, and new Uri throws on a null or relative iconUrl.
        /// </summary>
        public override Uri getMediaUri()
        {
            return new Uri(iconUrl);
        }
    }
}
