namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Events;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.BasicApi.SavedGame;
    using GooglePlayGames.Native.PInvoke;
    using UnityEngine;

    /// <summary>
    /// Leaderboard collection.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Values start at 1, so an unset field (0) matches no member.
        /// </summary>
        Public = 1,
        Social = 2,
    }

    /// <summary>
    /// Different possibilities to show a leaderboard.
    /// </summary>
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2
    }

    /// <summary>
    /// Different options for showing scores from this period.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Also starts at 1; 0 is not a valid time span.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }

    /// <summary>
    /// Called when an invitation is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        Invitation invitation,
        bool shouldAutoAccept);

    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown is -1 so that File can keep the value 0.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// There is no 0 here, so an unset field is neither Unknown nor a real state.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
    }

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }

    public enum DataSource
    {
        /// <summary>
        /// ReadCacheOrNetwork is 0, so it is the default when no source is set.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
}
