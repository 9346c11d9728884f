/*
 * Text banner with headline and short and long text; its media is the icon.
 */
using System;

namespace Dortavex
{
    internal class TextBanner : Banner
    {
        public string headLine { get; set; }
        public string shortText { get; set; }
        public string longText { get; set; }
        public string iconUrl { get; set; }

        public override Uri getMediaUri()
        {
            // The icon URL, not the text, is the media; a null or relative iconUrl throws.
            return new Uri(iconUrl);
        }
    }
}
