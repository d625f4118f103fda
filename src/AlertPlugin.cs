/*
 * Shows a native alert with a title, a message and one button by calling the Android plugin.
 */
using UnityEngine;

public class AlertPlugin : MonoBehaviour {

	public static void alert(string title, string message, string button) {
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.alert.AlertPlugin");
		activity.Call("alert", title, message, button);
	}
}
