/*
 * Sends analytics events and the end of the session to the Flurry plugin on Android; each call
 * builds a new Java object for the plugin class.
 */
using UnityEngine;

public class FlurryPlugin : MonoBehaviour {

	public static void logEvent(string eventName) {
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.flurry.FlurryPlugin");
		activity.Call("logEvent", eventName);
	}

	public static void endSession() {
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.flurry.FlurryPlugin");
		activity.Call("endSession");
	}
}
