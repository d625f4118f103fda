using UnityEngine;

public class RanklistScript : MonoBehaviour {

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		// Authenticates first if needed.
		LeaderboardPlugin.showLeaderboard();

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		FlurryPlugin.logEvent("Leaderboard");
	}
}
