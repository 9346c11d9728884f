/*
 * Holds client profile fields. The constructor fills each property with placeholder values and a
 * Location that carries its own defaults.
 */
namespace Dortavex
{
    public class Client
    {
        /// <summary>
        /// The public id field is not set by the constructor and stays null until assigned.
        /// </summary>
        public string id;

        public Client()
        {
            //init fake client info
            deviceId = "123456789";
            email = "demo@mail.example";
            phone = "0900000000";
            gender = "Other";
            // The birthday is stored as a long number, set here to 1.
            bidthday = 1L;
            lang = "en";
            clientKey = "client::default";
            location = new Location();
        }

        public string clientKey { get; set; }

        public string deviceId { get; set; }

        public string email { get; set; }

        public string phone { get; set; }

        public string gender { get; set; }

        public long bidthday { get; set; }

        public string lang { get; set; }

        public Location location { get; set; }
    }
}
