using UnityEngine;

public class TwitterScoreScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		// The last stored score is the one shared.
		int score = PlayerPrefs.GetInt("SCORE");
		SharePlugin.shareScoreTwitter(score);

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		FlurryPlugin.logEvent("TwitterScore");
	}
}
