// Stand-in for the engine's social platform (leaderboards, achievements): it only logs what was asked.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    class LocalUser : ILocalUser
    {
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback) { Debug.Log("Social: Authenticate (no platform)"); callback?.Invoke(false); }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();
        public static void ShowLeaderboardUI() => Debug.Log("Social: ShowLeaderboardUI");
        public static void ShowAchievementsUI() => Debug.Log("Social: ShowAchievementsUI");
    }
}
