// Stand-in for Google Play Games' PlayGamesPlatform: always signed in, keeps and prints achievement
// steps, and holds the real-time multiplayer client.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform _instance = new PlayGamesPlatform();

        private readonly Dictionary<string, int> _achievementSteps = new Dictionary<string, int>();

        public static PlayGamesPlatform Instance
        {
            get { return _instance; }
        }

        public RealTimeClient RealTime { get; } = new RealTimeClient();

        // Host side (tests): a fresh platform with no steps and an empty room.
        public static void Reset()
        {
            _instance = new PlayGamesPlatform();
        }

        public bool IsAuthenticated()
        {
            return true;
        }

        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
        {
            _achievementSteps[achievementId] = GetAchievementSteps(achievementId) + steps;
            Console.Out.WriteLine("[GPG achievement] " + achievementId + " +" + steps);
            if (callback != null)
            {
                callback(true);
            }
        }

        // Host side: the total steps given to an achievement so far.
        public int GetAchievementSteps(string achievementId)
        {
            int steps;
            return _achievementSteps.TryGetValue(achievementId, out steps) ? steps : 0;
        }
    }
}
