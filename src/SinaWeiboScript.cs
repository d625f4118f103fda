using UnityEngine;

public class SinaWeiboScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick() {
		// Shares the general text with the saved screenshot.
		SharePlugin.shareSinaWeibo();

		FlurryPlugin.logEvent("SinaWeibo");

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);
	}
}
