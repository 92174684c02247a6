// Stand-in for the Unity engine: Application (Quit ends the host's loop; persistentDataPath
// comes from the GAME_DATA_PATH environment variable, default ~/.zombie-game) and Screen
// (a 1080x1920 portrait phone screen).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        static string s_DataPath;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineLoop.quitRequested = true;
        }

        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    s_DataPath = string.IsNullOrEmpty(env)
                        ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".zombie-game")
                        : env;
                }
                return s_DataPath;
            }
        }

        /// <summary> Forgets the folder read from GAME_DATA_PATH, so the next use reads the variable again. </summary>
        internal static void ResetDataPath() { s_DataPath = null; }

        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform the player really
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; } = -1;
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 1080 by 1920 in this stub and never follow orientation,
        /// unlike Unity, which gives the real screen size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
