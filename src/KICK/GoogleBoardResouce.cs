/*
 * Two compile-time string constants that identify leaderboards, grouped in one static class.
 */
namespace KICK {
    public static class GoogleBoardResouce {
        public const string leaderboard_pvp = "LEADERBOARD_PVP_ID_PLACEHOLDER";
        public const string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
    }
}
