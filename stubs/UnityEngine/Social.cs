// Stand-in for the Unity engine: Social, the platform's sign-in and leaderboard service. Signing
// in always succeeds; reported scores are kept in memory (the best per board) and reported as
// accepted; the leaderboard "UI" prints the kept scores through Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            bool m_Authenticated;
            public void Authenticate(Action<bool> callback)
            {
                m_Authenticated = true;
                if (callback != null) callback(true);
            }
            public bool authenticated { get { return m_Authenticated; } }
        }

        static readonly LocalUser s_User = new LocalUser();
        static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();

        public static ILocalUser localUser { get { return s_User; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long old;
            if (!s_Scores.TryGetValue(board, out old) || score > old) s_Scores[board] = score;
            if (callback != null) callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            if (s_Scores.Count == 0) Debug.Log("Leaderboard: no scores");
            foreach (KeyValuePair<string, long> kv in s_Scores) Debug.Log("Leaderboard " + kv.Key + ": " + kv.Value);
        }
    }
}
