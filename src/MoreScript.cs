using UnityEngine;

public class MoreScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens more games, plays the click and logs the event.
	/// </summary>
	void OnClick() {

		MorePlugin.more();

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		FlurryPlugin.logEvent("More");
	}
}
