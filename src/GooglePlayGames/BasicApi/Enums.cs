/*
 * Declares the Play Games option enums, most with fixed integer values, and a delegate that
 * receives an invitation with an auto-accept flag.
 */
using UnityEngine;
using GooglePlayGames.Native;
using AOT;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames.BasicApi.Nearby;
using ReportProgress = GooglePlayGames.ReportProgress;

namespace GooglePlayGames.BasicApi {
public enum DataSource
{
    /// <summary>
    /// No explicit values are given, so ReadCacheOrNetwork is 0 and ReadNetworkOnly is 1.
    /// </summary>
    ReadCacheOrNetwork, ReadNetworkOnly
}
public enum LeaderboardStart
{
    TopScores = 1, PlayerCentered = 2
}
public enum LeaderboardTimeSpan
{
    Daily = 1,
    Weekly = 2,
    AllTime = 3
}
public enum LeaderboardCollection
{
    Public = 1,
    Social = 2
}
/// <summary>
/// Members carry fixed numbers, so casting to int gives, for example, 48 for TOP.
/// </summary>
public enum Gravity
{
    TOP = 48,
    BOTTOM = 80,
    LEFT = 3,
    RIGHT = 5,
    CENTER_HORIZONTAL = 1
}

public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                bool shouldAutoAccept);
public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown is -1, which keeps it below SD at 0.
        /// </summary>
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }

    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    /// <summary>
    /// No member is 0, so default(VideoCaptureOverlayState) matches no named state.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
    }
}

namespace GooglePlayGames.BasicApi.Events {
    public enum EventVisibility {
        Hidden = 1,
        Revealed = 2
    }
}
