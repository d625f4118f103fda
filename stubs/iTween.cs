// Stand-in for the iTween library: linear turns and moves, a component stepped by its Update with Time.deltaTime.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear }

	bool turn;
	Vector3 by;
	float time, elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Turns z by the hash's "z" in whole turns over its "time".
	public static void RotateBy (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.turn = true;
		tween.by = new Vector3(0, 0, 360f * Convert.ToSingle(args["z"]));
		tween.time = Convert.ToSingle(args["time"]);
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		iTween tween = target.AddComponent<iTween>();
		tween.by = position - target.transform.position;
		tween.time = time;
	}

	// A time of Infinity never moves.
	void Update () {
		float done = Math.Min(elapsed / time, 1f);
		elapsed += Time.deltaTime;
		Vector3 step = by * (Math.Min(elapsed / time, 1f) - done);
		if (turn) transform.localEulerAngles = transform.localEulerAngles + step;
		else transform.position = transform.position + step;
	}
}
