/*
 * Closes the option panel and gives input back to GameLayer and UILayer, reversing OptionScript's
 * click.
 */
using UnityEngine;

public class ResumeScript : MonoBehaviour {

	public GameObject optionPanel;
	
	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);

		optionPanel.SetActive(false);

		Camera camera = NGUITools.FindCameraForLayer(gameObject.layer);
		UICamera c = camera.GetComponent<UICamera>();
		c.eventReceiverMask = (1 << LayerMask.NameToLayer("GameLayer") | 1 << LayerMask.NameToLayer("UILayer"));

		//resume game
		if (PlayerPrefs.GetInt("IS_GAME_OVER") == 0) {
			Time.timeScale = 1f;
		}

		FlurryPlugin.logEvent("Resume");
	}
}
