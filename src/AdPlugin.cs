/*
 * Hides the banner ad by calling the Android plugin through a new Java object.
 */
using UnityEngine;

public class AdPlugin : MonoBehaviour {

	public static void hideBannerAd() {
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.ad.AdPlugin");
		activity.Call("hideBannerAd");
	}
}
