using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wheel that holds the glasses; it keeps the glasses that ran out of balls until a revive.
/// </summary>
public class GameScript : MonoBehaviour {

	public GameObject ballPrefab;

	private List<GameObject> lossGlasses = new List<GameObject>();
	private List<Vector3> lossPositions = new List<Vector3>();

	// Use this for initialization
	void Start () {
		LeaderboardPlugin.init();
		SharePlugin.init();
	}

	public void addLossGlass(GameObject glass) {
		lossGlasses.Add(glass);
		lossPositions.Add(glass.transform.position);
	}

	/// <summary>
	/// Each lost glass gets a ball back and moves back to where it was lost.
	/// </summary>
	public void rebirthLossBalls() {
		for (int i = 0; i < lossGlasses.Count; i++) {
			GameObject glass = lossGlasses[i];

			GameObject ball = (GameObject)Instantiate(ballPrefab);
			ball.transform.parent = glass.transform;

			glass.GetComponent<GlassScript>().isGone = false;
			iTween.MoveTo(glass, lossPositions[i], 1.0f);
		}
		lossGlasses.Clear();
		lossPositions.Clear();
	}
}
