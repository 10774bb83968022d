// Stand-in for the Play Games plugin (namespace Prime31) that the game signs in and reports
// achievements, scores and shares through. No service behind it: a local player is signed in
// at once, and what is reported is kept here in memory and printed.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Prime31
{
    /// <summary>The player that getLocalPlayerInfo hands back.</summary>
    public class GPGPlayerInfo
    {
        public string name;
        public string avatarUrl;

        public override string ToString()
        {
            return "GPGPlayerInfo name: " + name + ", avatarUrl: " + avatarUrl;
        }
    }

    /// <summary>The events the game subscribes to. PlayGameServices raises them.</summary>
    public static class GPGManager
    {
        public static event Action<string> authenticationSucceededEvent;
        public static event Action<string> authenticationFailedEvent;
        public static event Action<string, bool> unlockAchievementSucceededEvent;
        public static event Action<string, string> unlockAchievementFailedEvent;
        public static event Action<string> finishedSharingEvent;

        internal static void RaiseAuthenticationSucceeded(string param)
        {
            authenticationSucceededEvent?.Invoke(param);
        }

        internal static void RaiseAuthenticationFailed(string error)
        {
            authenticationFailedEvent?.Invoke(error);
        }

        internal static void RaiseUnlockAchievementSucceeded(string achievementId, bool newlyUnlocked)
        {
            unlockAchievementSucceededEvent?.Invoke(achievementId, newlyUnlocked);
        }

        internal static void RaiseUnlockAchievementFailed(string achievementId, string error)
        {
            unlockAchievementFailedEvent?.Invoke(achievementId, error);
        }

        internal static void RaiseFinishedSharing(string param)
        {
            finishedSharingEvent?.Invoke(param);
        }
    }

    public static class PlayGameServices
    {
        static bool signedIn;
        static readonly HashSet<string> unlocked = new HashSet<string>();
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        /// <summary>Signs in the local player (the machine's user name) and raises authenticationSucceededEvent.</summary>
        public static void attemptSilentAuthentication()
        {
            signedIn = true;
            Debug.Log("Play Games: signed in as " + Environment.UserName);
            GPGManager.RaiseAuthenticationSucceeded(Environment.UserName);
        }

        public static bool isSignedIn()
        {
            return signedIn;
        }

        public static void signOut()
        {
            signedIn = false;
            Debug.Log("Play Games: signed out");
        }

        /// <summary>The local player; avatarUrl is a file:// URL of the blank avatar.png beside the program.</summary>
        public static GPGPlayerInfo getLocalPlayerInfo()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "avatar.png");
            return new GPGPlayerInfo
            {
                name = Environment.UserName,
                avatarUrl = new Uri(path).AbsoluteUri
            };
        }

        /// <summary>Records the id and raises unlockAchievementSucceededEvent; newlyUnlocked is true only the first time.</summary>
        public static void unlockAchievement(string achievementId, bool showsCompletionNotification = true)
        {
            bool newlyUnlocked = unlocked.Add(achievementId);
            Debug.Log("Play Games: achievement unlocked: " + achievementId + (newlyUnlocked ? "" : " (already)"));
            GPGManager.RaiseUnlockAchievementSucceeded(achievementId, newlyUnlocked);
        }

        /// <summary>Prints the progress (percent) reported for the achievement. It does not unlock it.</summary>
        public static void reportAchievementProgress(string achievementId, float percent)
        {
            Debug.Log("Play Games: achievement " + achievementId + " progress " + percent + "%");
        }

        /// <summary>For tests: whether the achievement was unlocked.</summary>
        public static bool isAchievementUnlocked(string achievementId)
        {
            return unlocked.Contains(achievementId);
        }

        public static void showAchievements()
        {
            Debug.Log("Play Games: achievements unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
        }

        /// <summary>Keeps the score as the leaderboard's latest submitted score.</summary>
        public static void submitScore(string leaderboardId, long score)
        {
            scores[leaderboardId] = score;
            Debug.Log("Play Games: score " + score + " submitted to leaderboard " + leaderboardId);
        }

        /// <summary>For tests: the latest score submitted to the leaderboard, or null if none.</summary>
        public static long? getSubmittedScore(string leaderboardId)
        {
            long value;
            return scores.TryGetValue(leaderboardId, out value) ? value : (long?)null;
        }

        public static void showLeaderboard(string leaderboardId)
        {
            long? score = getSubmittedScore(leaderboardId);
            Debug.Log("Play Games: leaderboard " + leaderboardId + ": " + (score.HasValue ? score.Value.ToString() : "no score"));
        }

        /// <summary>Prints the share; it ends at once and raises finishedSharingEvent with the url.</summary>
        public static void showShareDialog(string text, string url)
        {
            Debug.Log("Play Games: shared: " + text + " " + url);
            GPGManager.RaiseFinishedSharing(url);
        }
    }

    public static class Utils
    {
        /// <summary>Prints the object (its ToString), or "null".</summary>
        public static void logObject(object obj)
        {
            Debug.Log(obj == null ? "null" : obj.ToString());
        }
    }
}
