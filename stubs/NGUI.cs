// Stand-in for the NGUI kit: labels, the UI camera's input mask and the camera look-up.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public int spacingX;
}

public class UICamera : MonoBehaviour {
	public int eventReceiverMask = -1;
}

public static class NGUITools {
	// The newest camera whose culling mask takes the layer.
	public static Camera FindCameraForLayer (int layer) {
		return Camera.allCameras.FindLast(c => (c.cullingMask & (1 << layer)) != 0);
	}
}
