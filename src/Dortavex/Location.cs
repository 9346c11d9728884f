/*
 * Country and province codes, given default values by the constructor that the setters can
 * replace.
 */
namespace Dortavex
{
    public class Location
    {
        public Location()
        {
            countryCode = "VN";
            province = "HN";
        }

        public string countryCode { get; set; }

        public string province { get; set; }
    }
}
