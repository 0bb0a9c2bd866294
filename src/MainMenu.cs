/*
 * Runs the main menu screen and the Google Play Games sign-in, leaderboard and achievement helpers
 * used across the game. Start counts menu loads to show an ad on every second one, sets the record
 * label from GlobalValues.playMazaMarcoVeio, and may sign in automatically. OnGUI draws the logo,
 * the best score and a sign-in toggle. Authenticate activates PlayGamesPlatform and runs one
 * sign-in at a time, with mAuthenticating blocking repeat calls. The callbacks after sign-in push
 * the locally stored best score and clear that flag.
 */
using UnityEngine;


using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour {

	public AudioClip mazaMarcoVeio;

	private int buttonWidth;
	private int buttonHeight;

	public Texture logoTexture;

	/// <summary>
	/// These are computed when the component is created, so they do not follow later changes to
	/// screen size.
	/// </summary>
	private int centerX = Screen.width / 2;
	private int centerY = Screen.height / 2;
	private int logoWidth = 500;
	private int logoHeight = 100;

	public Texture googlePlusSignInTexture;
	public Texture googlePlusSignOutTexture;

	private GUIStyle customLabel;

	private GUIStyle customButton;

	private string record;

	private static bool mAuthenticating = false;

    private static bool sAutoAuthenticate;

    private static int  interstitial;

    public static int highestPostedScore;

	void Awake ()
	{	
		// While this flag key is 0 or absent, the stored best score is reset to 0 and the flag is
		// set, so the reset happens once per install.
		if (PlayerPrefs.GetInt ("Update_0001") == 0) {
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("Update_0001", 1);
			PlayerPrefs.Save ();
		}
	}

	void Start () 
	{
        // A static counter kept across scene loads. Example: the first menu load gives 1 and no
        // ad; returning after a match gives 2 and an ad.
        interstitial++;

        // Automatic sign-in is skipped when there is no network.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            sAutoAuthenticate = false;
        }
        if (sAutoAuthenticate) {
            Authenticate(null);
            sAutoAuthenticate = false;
        }
        
        if (interstitial % 2 == 0)
        {
            // Requires a scene object named GoogleMobileAdsPlugin that has the UnityAds component.
            GameObject.Find("GoogleMobileAdsPlugin").GetComponent<UnityAds>().showAds();
        }

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Buttons are a fifth of the screen wide and a tenth tall: 256 by 72 on a 1280×720 screen.
		buttonWidth = Screen.width / 10 * 2;
 		buttonHeight = Screen.height / 10;

        if (GlobalValues.playMazaMarcoVeio) {

            if (GlobalValues.soundEnabled) {
                audio.PlayOneShot(mazaMarcoVeio, 0.1f);
            }

            GlobalValues.playMazaMarcoVeio = false;
            record = "Novo Record: ";
        } else {
		    record = "Record: ";
        }
	}

	void OnGUI()
	{
		customButton = new GUIStyle ("button");
		customButton.fontSize = (int)(Screen.width * 0.03f);

		customLabel = new GUIStyle ("label");
		customLabel.fontSize = (int)(Screen.width * 0.025f);
		customLabel.normal.textColor = Color.white;
		customLabel.alignment = TextAnchor.MiddleCenter;

		GUI.DrawTexture(new Rect(centerX - logoWidth /2, buttonHeight, logoWidth, logoHeight), logoTexture);
        GUI.Label(new Rect(10, buttonHeight * 3.5f, 500, 40), record, customLabel);
		GUI.Label(new Rect(10, buttonHeight * 4.0f, 500, 40), PlayerPrefs.GetInt ("score") + string.Empty, customLabel);

		Color backgroundColor = GUI.backgroundColor;
		GUI.backgroundColor = Color.clear;

		if (GUI.Button(new Rect(centerX + buttonWidth * 1.1f, centerY - 10 , buttonWidth, buttonHeight),
		             Authenticated ? googlePlusSignOutTexture : googlePlusSignInTexture))
		{
			if (!Authenticated) {
				Authenticate(null);
			} else {
				SignOut();
			}
		}

		GUI.backgroundColor = backgroundColor;
	}		
	
	public static void Authenticate(System.Action<bool> callBackFunction)
	{    
		// Returns at once if the player is already signed in or a sign-in is running. A callback
		// passed in that case is never called.
		if (Authenticated || mAuthenticating) return;

			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        
			GooglePlayGames.PlayGamesPlatform.Activate();
			
			mAuthenticating = true;
			
			// A caller's callback replaces the default one, so that callback must clear
			// mAuthenticating itself, as the two UI actions below do.
			if (callBackFunction != null) {
				Social.localUser.Authenticate (callBackFunction);
			} else {
				Social.localUser.Authenticate ((bool success) => {
					RetrieveLocalScoreLeaderboard();
					mAuthenticating = false;
				});
			}
	}

	public static void RetrieveLocalScoreLeaderboard()
	{
		PostHighScoreToLeaderboard(PlayerPrefs.GetInt ("score"));
	}

	public static void PostHighScoreToLeaderboard()
	{
		PostHighScoreToLeaderboard(GlobalValues.score);
	}

	public static void PostHighScoreToLeaderboard(int score)
	{
		// highestPostedScore is static and starts at 0. It is updated before the report's result
		// arrives, whether or not the report succeeds. Example: posting 120 and then 100 sends
		// only 120.
		if(Social.Active.localUser.authenticated && score > highestPostedScore) 
        {
                        Social.ReportScore(score, GameIds.LEADERBOARD_HIGH_SCORE_ID, (bool success) => {
                                return;
                        });

            highestPostedScore = score;
        }
    }

	public void SignOut() {
		((PlayGamesPlatform) Social.Active).SignOut();
	}
	
	public static void showArchievementsUI() {
		if (Authenticated) {
			showArchievementsUIAction(true);
		} else {
			Authenticate(new System.Action<bool>(showArchievementsUIAction));	
		}
	}

	/// <summary>
	/// Runs whether or not sign-in succeeded, since the success flag is not checked.
	/// </summary>
	private static void showArchievementsUIAction(bool success)
	{
		Social.ShowAchievementsUI ();	
		
		RetrieveLocalScoreLeaderboard();
		
		mAuthenticating = false;
	}
	
	public static void showLeaderboardUI() {
		if (Authenticated) {
			showLeaderboardUIAction(true);
		} else {
			Authenticate(new System.Action<bool>(showLeaderboardUIAction));
		}
	}
	
	private static void showLeaderboardUIAction(bool success)
	{
		RetrieveLocalScoreLeaderboard ();
		
		((PlayGamesPlatform) Social.Active).ShowLeaderboardUI (GameIds.LEADERBOARD_HIGH_SCORE_ID);
		
		mAuthenticating = false;
	}

	public bool Authenticating {
		get {
			return mAuthenticating;
		}
	}

	/// <summary>
	/// Reads the active social platform's local user, so it reflects a sign-in made by any path.
	/// </summary>
	public static bool Authenticated {
		get {
			return Social.Active.localUser.authenticated;
		}
	}
}
