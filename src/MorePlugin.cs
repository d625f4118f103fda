using UnityEngine;

public class MorePlugin : MonoBehaviour {

	public static void more() {
		// A new Java object for each call, none kept.
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.more.MorePlugin");
		activity.Call("more");
	}
}
