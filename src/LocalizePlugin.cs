using UnityEngine;

public class LocalizePlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UILabel label = GetComponent<UILabel>();
		// The label's own text is the localisation key.
		label.text = LocalizationPlugin.getLocalString(label.text);
		label.spacingX = 6;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
