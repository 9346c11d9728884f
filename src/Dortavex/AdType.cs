/*
 * Kinds of ad: image or text banners, and image, text or video interstitials.
 */
namespace Dortavex
{
    public enum AdType
    {
        ImageBanner,
        TextBanner,
        ImageInterstitial,
        TextInterstitial,
        VideoInterstitial
    }
}
