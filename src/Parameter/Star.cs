namespace Parameter
{
    /// <summary>
    /// Stars given at a battle level when the remaining health percent reaches percent.
    /// </summary>
    public class Star
    {
        public int level;
        public int percent;
        public int star;
    }
}
