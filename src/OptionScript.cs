using UnityEngine;

public class OptionScript : MonoBehaviour {
	
	public GameObject optionPanel;

	public AudioClip clickSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		optionPanel.SetActive(true);

		Camera camera = NGUITools.FindCameraForLayer(gameObject.layer);
		UICamera c = camera.GetComponent<UICamera>();
		// Only OptionLayer receives input while the panel is open.
		c.eventReceiverMask = 1 << LayerMask.NameToLayer("OptionLayer");

		//pause game
		Time.timeScale = 0f;

		//screenshot
		Application.CaptureScreenshot("Screenshot.png");

		GetComponent<AudioSource>().PlayOneShot(clickSound, 1f);
	}
}
