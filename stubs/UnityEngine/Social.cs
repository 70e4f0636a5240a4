// Stand-in for the sign-in service (Unity's Social API on Google Play Games): once the platform is activated,
// a local player signs in; achievements and leaderboard scores are kept in memory and printed by the UIs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = Social.activated;
            callback(authenticated);
        }
    }

    public static class Social
    {
        internal static bool activated;
        static readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>();
        static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated) achievements[achievementID] = progress;
            callback(localUser.authenticated);
        }

        // the best score of each leaderboard is kept
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
            callback(localUser.authenticated);
        }

        public static void ShowAchievementsUI()
        {
            foreach (var a in achievements) Console.WriteLine("achievement " + a.Key + ": " + a.Value + "%");
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var s in scores) Console.WriteLine("leaderboard " + s.Key + ": " + s.Value);
        }

        internal static void SignOut() => activated = localUser.authenticated = false;
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate() => UnityEngine.Social.activated = true;
    }
}
