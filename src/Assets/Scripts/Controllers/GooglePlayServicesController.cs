/*
 * Increments Google Play Games achievements. The controller holds one GooglePlayAchievements,
 * whose methods each pass a fixed achievement id and a step count to
 * PlayGamesPlatform.Instance.IncrementAchievement.
 */
using GooglePlayGames;

namespace Assets.Scripts.Controllers
{
    public class GooglePlayServicesController
    {
        public GooglePlayAchievements Achievements = new GooglePlayAchievements();
    }

    /// <summary>
    /// Each counter is one incremental achievement of the game's Google Play Games account.
    /// </summary>
    public class GooglePlayAchievements
    {
        public void IncrementBeginnerHunter(int steps) { Increment("beginner_hunter", steps); }
        public void IncrementHunter(int steps) { Increment("hunter", steps); }
        public void IncrementProfessionalHunter(int steps) { Increment("professional_hunter", steps); }
        public void IncrementRabbitLower(int steps) { Increment("rabbit_lower", steps); }
        public void IncrementBowman(int steps) { Increment("bowman", steps); }
        public void IncrementLumberjack(int steps) { Increment("lumberjack", steps); }
        public void IncrementMiner(int steps) { Increment("miner", steps); }

        private void Increment(string achievementId, int steps)
        {
            // The callback ignores its success flag, so callers learn nothing of the outcome and
            // the call returns at once.
            PlayGamesPlatform.Instance.IncrementAchievement(achievementId, steps, success => { });
        }
    }
}
