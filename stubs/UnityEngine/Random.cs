// Stand-in for UnityEngine's Random (Unity engine, not available here).
namespace UnityEngine
{
    /// <summary>Seeded once with a fixed seed (and again on Engine.Reset) so runs repeat.</summary>
    public static class Random
    {
        private const int Seed = 12345;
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

        /// <summary>Max is exclusive; gives min when max is not above it.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        /// <summary>Both ends inclusive.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
