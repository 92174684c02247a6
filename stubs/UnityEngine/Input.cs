// Stand-in for the Unity engine: Input, fed by the host. Keys set down are "down" for the next
// frame only and held until set up; touches stay as the host last set them; the mouse button is
// "down" or "up" for one frame after it changes; the gyro attitude is whatever the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift = 304, LeftControl = 306, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static readonly bool[] s_Mouse = new bool[3];
        static readonly bool[] s_MouseDown = new bool[3];
        static Touch[] s_Touches = new Touch[0];
        static readonly Gyroscope s_Gyro = new Gyroscope();

        // ---- set by the host ----

        public static void SetKeyDown(KeyCode key)
        {
            s_Held.Add(key);
            s_Down.Add(key);
        }

        public static void SetKeyUp(KeyCode key)
        {
            if (s_Held.Remove(key)) s_Up.Add(key);
        }

        public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

        public static void SetMouseButton(int button, bool down)
        {
            if (s_Mouse[button] == down) return;
            s_Mouse[button] = down;
            if (down) s_MouseDown[button] = true;
        }

        public static Vector3 mousePosition { get; set; }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            for (int i = 0; i < 3; i++) s_MouseDown[i] = false;
        }

        // ---- read by the game ----

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }

        /// <summary> The default input manager's buttons: Fire1 = mouse 0 / left ctrl, Fire2 = mouse 1 / left alt, Fire3 = mouse 2 / left shift, Jump = space, Cancel = escape. </summary>
        public static bool GetButtonDown(string buttonName)
        {
            switch (buttonName)
            {
                case "Fire1": return s_MouseDown[0] || GetKeyDown(KeyCode.LeftControl);
                case "Fire2": return s_MouseDown[1] || GetKeyDown(KeyCode.LeftAlt);
                case "Fire3": return s_MouseDown[2] || GetKeyDown(KeyCode.LeftShift);
                case "Jump": return GetKeyDown(KeyCode.Space);
                case "Cancel": return GetKeyDown(KeyCode.Escape);
            }
            throw new System.ArgumentException("Input Button " + buttonName + " is not setup.");
        }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static Gyroscope gyro { get { return s_Gyro; } }
    }
}
