namespace Parameter
{
    /// <summary>
    /// A special weapon. Times are in milliseconds, aoe in hundredths of a world unit.
    /// </summary>
    public class Weapon
    {
        public int id;
        public string name;
        public string decription;
        public int damage;
        public int aoe;
        public int slowPercent;
        public int cooldownTime;
        public int activationTime;
        public int delayTime;
        public int moneyToUnlock;
    }
}
