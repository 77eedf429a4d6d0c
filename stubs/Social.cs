// Stand-in for Unity's social platform (UnityEngine.Social, UnityEngine.SocialPlatforms) as Google
// Play Games backs it. There is no account here: each sign-in and report is written to the log and
// answered false; the leaderboard loads empty.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
    }

    public interface IAchievement
    {
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: sign-in tried, no account");
                callback(false);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.LogFormat("Social: ReportScore {0} {1}", board, score);
            callback(false);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.LogFormat("Social: ReportProgress {0} {1}", achievementID, progress);
            callback(false);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            Debug.LogFormat("Social: LoadScores {0}", leaderboardID);
            callback(new IScore[0]);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            Debug.Log("Social: LoadAchievements");
            callback(new IAchievement[0]);
        }
    }
}
