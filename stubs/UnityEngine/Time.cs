// Stand-in for the Unity engine: Time. Game time advances by the frame's delta time; real time
// comes from a clock.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float deltaTime { get; private set; }

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float delta)
        {
            deltaTime = delta;
            time += delta;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = 0f;
            time = 0f;
        }
    }
}
