// Stand-in for Unity's Social API (UnityEngine.Social), not rebuilt: one local player whose sign-in
// succeeds at once, and the achievement progress and leaderboard scores reported, logged and kept
// here for the tests to read. Active holds the platform the game activated (Google Play Games).
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>A platform that Social.Active can hold.</summary>
    public interface ISocialPlatform { }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>The last progress reported for each achievement id.</summary>
        public static readonly Dictionary<string, double> Progress = new Dictionary<string, double>();

        /// <summary>The last score reported to each leaderboard id.</summary>
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress[achievementID] = progress;
            Debug.Log("Social: progress " + achievementID + " " + progress);
            callback?.Invoke(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores[board] = score;
            Debug.Log("Social: score " + board + " " + score);
            callback?.Invoke(true);
        }

        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: signed in");
                callback?.Invoke(true);
            }
        }
    }
}
