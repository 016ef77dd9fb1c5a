/*
 * Internal contract for a platform client: it fetches player stats from a native api client
 * pointer and hands a CommonStatusCodes value with the stats to a callback, and it builds a token
 * client and a platform configuration from a PlayGamesClientConfiguration.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Events;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.BasicApi.Nearby;
    using GooglePlayGames.BasicApi.Quests;
    using GooglePlayGames.BasicApi.SavedGame;
    using GooglePlayGames.Native;
    using GooglePlayGames.Native.PInvoke;
    using GooglePlayGames.OurUtils;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    using NativeEventClient = GooglePlayGames.Native.NativeEventsClient;
    using NativeQuestClient = GooglePlayGames.Native.NativeQuestClient;
    using ProfileCache = GooglePlayGames.Native.ProfileCache;

    /// <summary>
    /// Delegate shape for progress reports, answering success or failure through the
    /// Action&lt;bool&gt; callback.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress,
        Action<bool> callback);

    internal interface IClientImpl
    {
        void GetPlayerStats(
            IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        TokenClient CreateTokenClient(bool reset);

        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);
    }
}
