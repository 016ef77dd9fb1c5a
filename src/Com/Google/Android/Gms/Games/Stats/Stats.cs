/*
 * Contract to load player statistics via a GoogleApiClient, answered later through a
 * PendingResult.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
    using Com.Google.Android.Gms.Common.Api;

    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(
            GoogleApiClient apiClient,
            bool forceReload);
    }
}
