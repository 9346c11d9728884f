/*
 * Describes one ad request: the keys plus a screen orientation taken when the request is created.
 */
using UnityEngine;

namespace Dortavex
{
    public class AdRequest
    {
        public AdRequest()
        {
            // if width > heigth screen is lanscape, else portrait
            if (Screen.width > Screen.height)
            {
                scrOrient = ScreenOrientation.Lanscape;
            }
            else
            {
                scrOrient = ScreenOrientation.Portrait;
            }
        }

        public string clientKey { get; set; }

        public string sdkKey { get; set; }

        public ScreenOrientation scrOrient { get; set; }

    }

}
