// Stand-in for the Facebook SDK: login and Graph API posts with no service behind them.
using System;
using UnityEngine;

namespace Facebook {
	public enum HttpMethod { POST }
}

public class FBResult {
	public string Error;
}

public static class FB {
	public static bool IsLoggedIn;
	// The error that the next post answers; a test may set it.
	public static string ApiError;

	public static void Init (Action onInitComplete, Action<bool> onHideUnity) { onInitComplete(); }

	public static void Login (string scope, Action<FBResult> callback) {
		IsLoggedIn = true;
		Debug.Log("FB.Login " + scope);
		callback(new FBResult());
	}

	public static void API (string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm form) {
		Debug.Log("FB.API " + method + " " + query + ": " + form.fields["message"] + " with a PNG of " + ((byte[])form.fields["image"]).Length + " bytes");
		callback(new FBResult { Error = ApiError });
	}
}
