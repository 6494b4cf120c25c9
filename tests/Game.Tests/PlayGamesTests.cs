/*
 * Checks the game's Play Games account code through the host: activation, signing in before a
 * leaderboard is shown, and sending a highscore only when signed in. SignedOut replaces the
 * platform the run set up with a new, unauthenticated one, so a test that calls it starts signed
 * out.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

public class PlayGamesTests : GameTest
{
    /// <summary>
    /// A player who has not signed in yet.
    /// </summary>
    private static void SignedOut()
    {
        // Built from a default configuration and made active, so later Social calls go through
        // this new instance.
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.Activate();
    }

    [Fact]
    public void S1_PlayGamesIsActivatedOncePerRun()
    {
        // Reaching the menu runs the activation path again; the log must show Activate at most
        // once and "Already activated" at least once.
        Do("MainButtons.OpenMenuScane");

        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(Count("Social Account: PlayGamesPlatform.Activate()") <= 1);
        Assert.True(Count("Already activated") >= 1);
    }

    [Fact]
    public void S2_TheLeaderboardSignsInFirstThenShowsTheWhiteBoard()
    {
        SignedOut();
        // The first open only signs in; the leaderboard shows on the second.
        Do("SocialAccountManager.Event_OpenWhiteHighscoreTable");
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(0, Logged("Play Games: leaderboard"));

        Do("SocialAccountManager.Event_OpenWhiteHighscoreTable");
        Assert.Equal(1, Count("Play Games: leaderboard " + GPGSIds.leaderboard_white_highscore));
    }

    [Fact]
    public void S3_AHighscoreIsReportedWhenSignedInAndDroppedWhenNot()
    {
        SignedOut();
        // While signed out the score is dropped with nothing logged; opening the board signs in,
        // after which 7 is sent.
        Do("SocialAccountManager.SendWhiteHighscore 7");
        Assert.Equal(0, Logged("Play Games: score"));

        Do("SocialAccountManager.Event_OpenWhiteHighscoreTable", "SocialAccountManager.SendWhiteHighscore 7");
        Assert.Equal(1, Count("Play Games: score 7 for " + GPGSIds.leaderboard_white_highscore + " sent"));
    }
}
