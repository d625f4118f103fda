using UnityEngine;

public class ReviewScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		// Opens the review page, plays the click and logs the event.
		ReviewPlugin.review();

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		FlurryPlugin.logEvent("Review");
	}
}
