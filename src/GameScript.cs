using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wheel that holds the glasses; it keeps the glasses that ran out of balls until a revive.
/// </summary>
public class GameScript : MonoBehaviour {

	public GameObject ballPrefab;

	// Each lost glass with the position where it was lost.
	private Dictionary<GameObject, Vector3> lossGlasses = new Dictionary<GameObject, Vector3>();

	// Use this for initialization
	void Start () {
		LeaderboardPlugin.init();
		SharePlugin.init();
	}

	public void addLossGlass(GameObject glass) {
		lossGlasses[glass] = glass.transform.position;
	}

	/// <summary>
	/// Each lost glass gets a ball back and moves back to where it was lost.
	/// </summary>
	public void rebirthLossBalls() {
		foreach (KeyValuePair<GameObject, Vector3> loss in lossGlasses) {
			GameObject glass = loss.Key;

			GameObject ball = (GameObject)Instantiate(ballPrefab);
			ball.transform.parent = glass.transform;

			glass.GetComponent<GlassScript>().isGone = false;
			iTween.MoveTo(glass, loss.Value, 1.0f);
		}
		lossGlasses.Clear();
	}
}
