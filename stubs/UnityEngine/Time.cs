// Stand-in for UnityEngine's Time (Unity engine, not available here).
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeAsDouble;
        private static double unscaledTimeAsDouble;

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float deltaTime
        {
            // Scales a fixed frame length from Engine.FrameTime, while Unity measures the real
            // time between frames.
            get { return Engine.FrameTime * timeScale; }
        }

        public static float unscaledDeltaTime
        {
            get { return Engine.FrameTime; }
        }

        public static float time
        {
            get { return (float)timeAsDouble; }
        }

        public static float unscaledTime
        {
            get { return (float)unscaledTimeAsDouble; }
        }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            timeAsDouble += deltaTime;
            unscaledTimeAsDouble += Engine.FrameTime;
        }

        internal static void Reset()
        {
            timeAsDouble = 0;
            unscaledTimeAsDouble = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
