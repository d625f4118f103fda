using UnityEngine;

public class ScaleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		//screen scale
		float configScale = 4f/3f;
		// Width is scaled by 4:3 over the screen's height to width ratio; on 16:9, scale is 1.333
		// / 1.778 = 0.75.
		float configRatio = (float)Screen.height/Screen.width;
		float scaleValue = configScale/configRatio;
		transform.localScale = new Vector3(scaleValue*transform.localScale.x, scaleValue*transform.localScale.y, transform.localScale.z);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
