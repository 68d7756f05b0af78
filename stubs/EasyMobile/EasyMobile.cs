// Stand-in for the EasyMobile plug-in. The game server, the sign-in and the store's rating dialog
// are not rebuilt: the local player signs in on a later frame, and scores and achievements are kept
// in memory for one run, on a kept object that ends with the run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace EasyMobile
{
    public class RuntimeManager : MonoBehaviour
    {
        internal static RuntimeManager instance;
        internal bool signedIn;
        internal readonly Dictionary<string, long> bests = new Dictionary<string, long>();
        internal readonly List<string> achievements = new List<string>();

        public static bool IsInitialized() => instance;

        /// <summary>Initialises once and starts the game services, as the plug-in set to initialise itself does.</summary>
        public static void Init()
        {
            if (instance) {
                return;
            }
            GameObject go = new GameObject("EasyMobile");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<RuntimeManager>();
            GameServices.Init();
        }
    }

    public static class GameServices
    {
        public static event Action UserLoginSucceeded;
        public static event Action UserLoginFailed;

        private static RuntimeManager Runtime => RuntimeManager.instance;

        public static bool IsInitialized() => RuntimeManager.IsInitialized() && Runtime.signedIn;

        /// <summary>The answer comes on a later frame, as the real sign-in's does.</summary>
        public static void Init()
        {
            if (RuntimeManager.IsInitialized() && !Runtime.signedIn) {
                Runtime.StartCoroutine(SignIn());
            }
        }

        private static IEnumerator SignIn()
        {
            yield return null;
            Runtime.signedIn = true;
            Debug.Log("Game services: the local player is signed in");
            UserLoginSucceeded?.Invoke();
        }

        public static void ReportScore(long score, string leaderboardName, Action<bool> callback)
        {
            Runtime.bests[leaderboardName] = Math.Max(score, Runtime.bests.GetValueOrDefault(leaderboardName));
            Debug.Log("Leaderboard " + leaderboardName + ": " + score + " reported, best " + Runtime.bests[leaderboardName]);
            callback?.Invoke(true);
        }

        public static void LoadLocalUserScore(string leaderboardName, Action<string, IScore> callback) =>
            callback(leaderboardName, new Score { value = Runtime.bests.GetValueOrDefault(leaderboardName) });

        public static void UnlockAchievement(string achievementName)
        {
            if (!Runtime.achievements.Contains(achievementName)) {
                Runtime.achievements.Add(achievementName);
                Debug.Log("Achievement unlocked: " + achievementName);
            }
        }

        public static void ShowLeaderboardUI() =>
            Debug.Log("Leaderboards:" + string.Concat(Runtime.bests.Select(b => " " + b.Key + " " + b.Value)));

        public static void ShowAchievementsUI() =>
            Debug.Log("Achievements:" + string.Concat(Runtime.achievements.Select(a => " " + a)));

        private class Score : IScore
        {
            public long value { get; set; }
        }
    }

    public static class StoreReview
    {
        public static bool CanRequestRating() => true;

        public static void RequestRating() => Debug.Log("Store review: a rating is requested");
    }
}
