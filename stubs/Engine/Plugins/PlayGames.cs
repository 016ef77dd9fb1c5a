// Stand-in for the games-services plug-in and its platform bindings: only the declarations the interfaces in src/ name.
namespace GooglePlayGames { public interface TokenClient { } }

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Both enums are empty here, unlike the plug-in's, which name its status values; only the type
    /// names can be used.
    /// </summary>
    public enum CommonStatusCodes { }
    public enum ResponseStatus { }
    public class PlayerStats { }
    public struct PlayGamesClientConfiguration { }
}
namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } public class TurnBasedMatch { } }
namespace GooglePlayGames.BasicApi.Nearby { public struct EndpointDetails { } }
namespace GooglePlayGames.BasicApi.Quests { public interface IQuestsClient { } }
namespace GooglePlayGames.BasicApi.SavedGame { public interface ISavedGameClient { } }
namespace GooglePlayGames.Native { public class NativeEventsClient { } public class NativeQuestClient { } public class ProfileCache { } }
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace GooglePlayGames.OurUtils { public static class Logger { } }

namespace Com.Google.Android.Gms.Common.Api
{
    public class GoogleApiClient { }
    public class Status { }
    public class PendingResult<R> { }
}
namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
