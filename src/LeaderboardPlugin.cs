/*
 * Wraps Google Play Games: init activates the platform and signs in, and showLeaderboard signs in
 * on demand before opening the leaderboard UI. reportScore posts scores outside the editor.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardPlugin : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	
	private static string leaderboardID = "LEADERBOARD_ID_PLACEHOLDER";
	
	public static void init() {
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();

		//gpgs authenticate fail >= 3
		if (PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME") >= 3) {
			return;
		}

		//gpgs authenticate
		Social.localUser.Authenticate((bool success) =>
		                              {
			if (success) {
				Debug.Log("Authentication successful");
				PlayerPrefs.SetInt("LEADERBOARD_FAIL_TIME", 0);
			}
			else {
				Debug.Log("Authentication failed");
				
				int count = PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME");
				count++;
				PlayerPrefs.SetInt("LEADERBOARD_FAIL_TIME", count);
				
			}
		});
	}
	
	public static void showLeaderboard () {
		// The cast relies on init having called Activate.
		if(((PlayGamesPlatform)Social.Active).IsAuthenticated()) {
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardID);
		}else{
			//gpgs authenticate and share
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					Debug.Log ("Authentication successful");
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardID);
				} else {
					Debug.Log ("Authentication failed");
				}
			});
		}
	}

	public static void reportScore(int score) {

		// In the editor, the method returns before reporting.
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			return;
		}

		//gpgs score save
		Social.ReportScore (score, leaderboardID, (bool success) => {
			Debug.Log (success ? "Reported score successfully" : "Failed to report score");
		});
	}
}
