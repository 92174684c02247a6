// Stand-in for the Unity engine: Time. Each EngineLoop.Step is a frame of 1/60 s of real time,
// scaled by timeScale for game time; inside FixedUpdate, deltaTime is fixedDeltaTime.
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameSeconds = 1f / 60f;

        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static double s_FixedTime;
        internal static double s_LevelLoadTime;
        static float s_DeltaTime = FrameSeconds;
        static float s_TimeScale = 1f;
        static int s_FrameCount;

        internal static void BeginFrame()
        {
            s_FrameCount++;
            s_DeltaTime = FrameSeconds * s_TimeScale;
            s_Time += s_DeltaTime;
            s_UnscaledTime += FrameSeconds;
        }

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get { return EngineLoop.s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return FrameSeconds; } }
        public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get { return (float)s_FixedTime; } }
        public static float timeSinceLevelLoad { get { return (float)(s_Time - s_LevelLoadTime); } }
        public static int frameCount { get { return s_FrameCount; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }
    }
}
