// Stand-in for the Google Play Games plugin's and the Android Play services' types that the
// plugin files in src/ only name, and one type in each namespace that they import. All empty.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
    }

    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameStandIn
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public class NearbyStandIn
    {
    }
}

namespace GooglePlayGames.Native
{
    public class NativeStandIn
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public class UtilsStandIn
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class GoogleApiClient
    {
    }

    public class PendingResult<R>
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
