// Stand-in for the engine's social platform (leaderboards, achievements): it only logs what was asked.
namespace UnityEngine.SocialPlatforms { public interface ILocalUser { } }

namespace UnityEngine
{
    public static class Social
    {
        public static void ShowLeaderboardUI() => Debug.Log("Social: ShowLeaderboardUI");
        public static void ShowAchievementsUI() => Debug.Log("Social: ShowAchievementsUI");
    }
}
