// Stand-in for the Google Play Games plug-in: sign-in and leaderboard with no service behind them.
using System;
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool DebugLogEnabled;
		// Whether the next sign-in succeeds; a test may set it false.
		public static bool SignInSucceeds = true;
		static PlayGamesPlatform instance;
		bool signedIn;

		public static void Activate () {
			if (instance == null) instance = new PlayGamesPlatform();
			Social.Active = instance;
		}

		public ILocalUser localUser { get { return this; } }

		public bool IsAuthenticated () { return signedIn; }

		public void Authenticate (Action<bool> callback) {
			signedIn = SignInSucceeds;
			callback(signedIn);
		}

		public void ShowLeaderboardUI (string id) { Debug.Log("ShowLeaderboardUI " + id); }

		public void ReportScore (long score, string board, Action<bool> callback) {
			Debug.Log("ReportScore " + score + " to " + board);
			callback(signedIn);
		}
	}
}
