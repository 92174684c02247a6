// Stand-in for the Unity engine: Time. Each EngineLoop.Step is a frame of 1/60 s of real time,
// scaled by timeScale for game time; inside FixedUpdate, deltaTime is fixedDeltaTime.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;

        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static double s_FixedTime;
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
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return FrameSeconds; } }
        static float s_FixedDeltaTime = 0.02f;

        /// <summary> The physics step (0.02 s by default), at least 0.0001 s as in Unity. </summary>
        public static float fixedDeltaTime
        {
            get { return s_FixedDeltaTime; }
            set { s_FixedDeltaTime = Math.Max(value, 0.0001f); }
        }
        public static int frameCount { get { return s_FrameCount; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }
    }
}
