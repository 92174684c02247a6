// Stand-in for the Unity engine: Debug. Every log line goes to standard output, one line each.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(prefix + text.Replace("\r", "").Replace("\n", "\\n"));
            Console.Out.Flush();
        }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        /// <summary>
        /// This stub writes only the exception's type, message and first stack frame, unlike Unity,
        /// which logs the whole stack trace.
        /// </summary>
        public static void LogException(Exception exception) { Write("Exception: ", exception.GetType().Name + ": " + exception.Message + " " + FirstFrame(exception)); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        static string FirstFrame(Exception e)
        {
            string st = e.StackTrace;
            if (string.IsNullOrEmpty(st)) return string.Empty;
            int nl = st.IndexOf('\n');
            string first = (nl < 0 ? st : st.Substring(0, nl)).Trim();
            int file = first.IndexOf(" in ");
            return "(" + (file < 0 ? first : first.Substring(0, file)) + ")";
        }

        // Nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}
