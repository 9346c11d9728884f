// Stand-in for UnityEngine's Random (Unity engine, not available here).
namespace UnityEngine
{
    public static class Random
    {
        private const int Seed = 12345;
        /// <summary>
        /// The seed is fixed, so every run repeats the same sequence, while Unity seeds its
        /// generator differently at startup.
        /// </summary>
        private static System.Random generator = new System.Random(Seed);

        static Random()
        {
            Engine.Resetting += () => InitState(Seed);
        }

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static float value
        {
            get { return (float)(generator.Next(0, 16777217) / 16777216.0); }
        }

        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
