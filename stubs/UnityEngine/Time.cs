// Stand-in for Unity's Time: a fixed 1/60 s frame clock advanced by the host's Player.Frame().
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameLength = 1f / 60f;

        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Each frame counts exactly 1/60 s, so deltaTime and realtimeSinceStartup never follow
        /// wall-clock time as they do in Unity.
        /// </summary>
        internal static void Advance()
        {
            frameCount++;
            deltaTime = FrameLength * timeScale;
            time += deltaTime;
            unscaledTime += FrameLength;
            realtimeSinceStartup += FrameLength;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            unscaledTime = 0;
            realtimeSinceStartup = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
