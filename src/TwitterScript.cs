using UnityEngine;

public class TwitterScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		// Shares the general text with the saved screenshot.
		SharePlugin.shareTwitter();

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		FlurryPlugin.logEvent("Twitter");
	}
}
