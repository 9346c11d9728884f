/*
 * Base ad model holding size, click destination and a type string, plus LitJson conversion.
 * Reading an ad parses the JSON once to find its "type", then maps the same text into the matching
 * concrete subclass. ToJsonString casts back by that same type before serializing.
 */
using System;
using LitJson;

namespace Dortavex
{
    public abstract class Ad
    {
        public int width { get; set; }

        public int height { get; set; }

        public string destination { get; set; }

        public string type { get; set; }

        public abstract Uri getMediaUri();

        public AdType getAdType()
        {
            // Parses the type string ignoring case, so "imagebanner" yields AdType.ImageBanner; a
            // null or unknown name makes Enum.Parse throw.
            return ToEnum<AdType>(type);
        }

        public static T ToEnum<T>(string value)
        {
            return (T) Enum.Parse(typeof (T), value, true);
        }

        public static Ad JsonToAd(JsonData data)
        {
            if (data == null)
            {
                return null;
            }
            // Goes through a JSON string so that the string overload can map the data into the
            // concrete subclass.
            return JsonToAd(data.ToJson());
        }

        public static Ad JsonToAd(string strData)
        {
            if (strData == null)
            {
                return null;
            }
            JsonData data = JsonMapper.ToObject(strData);
            string type = (string) data["type"];
            // A type name that is not an AdType member makes Enum.Parse throw before any mapping.
            AdType adType = (AdType) Enum.Parse(typeof (AdType), type, true);

            if (adType == AdType.ImageBanner)
            {
                return JsonMapper.ToObject<ImageBanner>(strData);
            }
            if (adType == AdType.TextBanner)
            {
                return JsonMapper.ToObject<TextBanner>(strData);
            }
            if (adType == AdType.ImageInterstitial)
            {
                return JsonMapper.ToObject<ImageInterstitial>(strData);
            }
            if (adType == AdType.TextInterstitial)
            {
                return JsonMapper.ToObject<TextInterstitial>(strData);
            }
            if (adType == AdType.VideoInterstitial)
            {
                return JsonMapper.ToObject<VideoInterstitial>(strData);
            }
            // Reached for AdType members that have no branch here, so callers must handle null.
            return null;
        }

        public static string ToJsonString(Ad ad)
        {
            if (ad == null)
            {
                // A null ad gives an empty string, while a type with no branch below gives null.
                return string.Empty;
            }
            // Each branch casts by the type string, so an ad whose string names a different class
            // throws InvalidCastException.
            AdType adType = ad.getAdType();
            if (adType == AdType.ImageBanner)
            {
                return JsonMapper.ToJson((ImageBanner) ad);
            }
            if (adType == AdType.TextBanner)
            {
                return JsonMapper.ToJson((TextBanner) ad);
            }
            if (adType == AdType.ImageInterstitial)
            {
                return JsonMapper.ToJson((ImageInterstitial) ad);
            }
            if (adType == AdType.TextInterstitial)
            {
                return JsonMapper.ToJson((TextInterstitial) ad);
            }
            if (adType == AdType.VideoInterstitial)
            {
                return JsonMapper.ToJson((VideoInterstitial) ad);
            }
            return null;
        }
    }
}
