using UnityEngine;

public class ReviewPlugin : MonoBehaviour {

	public static void review() {
		// Each call makes a fresh Java object; none is kept.
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.review.ReviewPlugin");
		activity.Call("review");
	}
}
