// Stand-in for the Google Play Games plugin: PlayGamesPlatform becomes the active Social platform;
// sign-in succeeds while the device has a network; the leaderboard UI and every score report are
// log lines, and a report is sent only while signed in.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private bool signedIn;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null)
            {
                Instance = new PlayGamesPlatform();
            }
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return this; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = Application.internetReachability != NetworkReachability.NotReachable;
            Debug.Log("Play Games: signed in " + signedIn);
            callback(signedIn);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " for " + board + (signedIn ? " sent" : " not sent"));
            callback(signedIn);
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("Play Games: leaderboard " + board);
        }
    }

    public class TokenClient
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
