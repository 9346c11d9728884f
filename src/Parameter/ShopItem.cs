/*
 * A plain record of a shop item; the price is held as text.
 */
namespace Parameter
{
    public class ShopItem
    {
        public string key;
        public string name;
        public string description;
        public string price;
    }
}
