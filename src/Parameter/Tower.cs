namespace Parameter
{
    /// <summary>
    /// One tower at one level. Times are in milliseconds; ranges, size and aoe in hundredths of a
    /// world unit.
    /// </summary>
    public class Tower
    {
        public int id;
        public int level;
        public string name;
        public string description;
        public int price;
        public int value;
        public int damage;
        public int reload;
        public int attackRangeMin;
        public int attackRangeMax;
        public int size;
        public bool isAirAttack;
        public float bulletSpeed;
        public int aoe;
        public int slowPercent;
        public int slowTime;
        public int buildTime;
        public int hellfireReload;
    }
}
