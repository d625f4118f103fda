using UnityEngine;

public class RetryScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		// Reloads the current scene, restarting the game.
		Application.LoadLevel(Application.loadedLevel);

		FlurryPlugin.logEvent("Retry");
		AdPlugin.hideBannerAd();
		FlurryPlugin.endSession();

	}
}
