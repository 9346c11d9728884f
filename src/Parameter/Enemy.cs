namespace Parameter
{
    /// <summary>
    /// One enemy at one level. Speed is in world units per second.
    /// </summary>
    public class Enemy
    {
        public int id;
        public int level;
        public string name;
        public string decription;
        public int health;
        public float speed;
        public int value;
        public bool isBoss;
        public bool isAir;
        public int sizePercent;
        public int healthPercent;
        public int speedPercent;
    }
}
