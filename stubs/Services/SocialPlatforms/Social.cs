// Stand-in for the Unity engine's social API: UnityEngine.Social, the game center (Google Play Games on the phone).
// Its local user signs in; reported scores and achievement progress are kept in memory and logged, and only a
// signed-in user may report.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly Dictionary<string, double> s_Progress = new Dictionary<string, double>();
        private static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>The last progress reported for each achievement id (the stand-in's record, for tests).</summary>
        public static IReadOnlyDictionary<string, double> ReportedProgress => s_Progress;

        /// <summary>The last score reported to each leaderboard id (the stand-in's record, for tests).</summary>
        public static IReadOnlyDictionary<string, long> ReportedScores => s_Scores;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool reported = localUser.authenticated;
            if (reported)
            {
                s_Progress[achievementID] = progress;
            }
            Debug.Log("[Game center] progress " + progress + " of achievement " + achievementID + (reported ? " reported" : " not reported: not signed in"));
            callback?.Invoke(reported);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool reported = localUser.authenticated;
            if (reported)
            {
                s_Scores[board] = score;
            }
            Debug.Log("[Game center] score " + score + " to leaderboard " + board + (reported ? " reported" : " not reported: not signed in"));
            callback?.Invoke(reported);
        }
    }
}
