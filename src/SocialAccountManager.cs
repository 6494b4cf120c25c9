/*
 * Sets up Google Play Games as Unity's social platform once per process, signs the local user in
 * on demand, and opens or reports to the white highscore leaderboard. Static flags are shared by
 * every instance: _Activated stops repeated setup, and _Authenticating blocks new sign-in attempts
 * and service calls until the Authenticate callback clears it. Leaderboard actions first check
 * CanCommunicateWithPlayServices. Opening the table while unavailable only starts sign-in, so the
 * user must open it again afterward.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SocialAccountManager : MonoBehaviour
{
	static bool _Activated = false;
	private static bool _Authenticating = false;

	public bool CanCommunicateWithPlayServices
	{
		get 
		{
			if (_Authenticating)
				return false;

			return Social.localUser.authenticated;
		}
	}

	// Use this for initialization
	void Start ()
	{
		if (_Activated) 
		{
			Debug.Log ("Already activated");
			return;
		}
		
		_Activated = true;

		if (CanCommunicateWithPlayServices) 
		{
			Debug.Log ("Already logged in");
			return;
		}
		
		
		// important the order and placing of these lines
		
		Debug.Log ("Social Account config setup");
        
		PlayGamesClientConfiguration config = 
			new PlayGamesClientConfiguration.Builder().Build();
			
		Debug.Log ("Social Account: InitializeInstance");
		
		PlayGamesPlatform.InitializeInstance(config);
		
		
		
		PlayGamesPlatform.DebugLogEnabled = true;
		
		
		Debug.Log ("Social Account: PlayGamesPlatform.Activate()");
		
		PlayGamesPlatform.Activate();
	}

	void AuthenticateIfNecessary()
	{
		if (_Authenticating)
			return;

		// ugly as google likes to confuse the issue by saying user is found when 
		// offline and it can't really authenticate
		if (Social.localUser.authenticated) 
		{
			Debug.Log ("Authenticate result: true");
			return;
		}

		// Set before Authenticate is called, so a repeat call during sign-in returns early.
		_Authenticating = true;
		Debug.Log ("Authenticating");

		Social.localUser.Authenticate ((bool success) => {
			_Authenticating = false;
			Debug.Log ("Authenticate result: " + success);
		});
	}

	public void Event_OpenWhiteHighscoreTable()
	{
		if (!CanCommunicateWithPlayServices) 
		{
			AuthenticateIfNecessary ();
			return;
		}

		PlayGamesPlatform.Instance.ShowLeaderboardUI (GPGSIds.leaderboard_white_highscore);
	}

	public void SendWhiteHighscore(int score)
	{
		if (!CanCommunicateWithPlayServices)
			return;

		Social.ReportScore (score, GPGSIds.leaderboard_white_highscore, (bool success) => {
		});
	}
}
