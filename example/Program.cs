// The engine's part: makes in code the objects that the scene holds, calls Start and Update, and sends OnClick as NGUI does.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds scene objects in code and plays the engine's part for them: every object made through
/// make joins objects, and start, update and click reach scripts only by SendMessage by name.
/// </summary>
public static class Scene {

	/// <summary>
	/// Objects in creation order; start and update message them in this order, and the tests clear
	/// the list before each case.
	/// </summary>
	public static List<GameObject> objects = new List<GameObject>();

	/// <summary>
	/// Setting parent through Transform.parent also adds the new object to the parent's children,
	/// which FindChild and childCount read.
	/// </summary>
	public static GameObject make (string name, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		objects.Add(go);
		return go;
	}

	public static AudioClip clip (string name) {
		return new AudioClip { name = name };
	}

	public static GameScript wheel () {
		GameScript game = make("Wheel").AddComponent<GameScript>();
		// The prefab stays out of objects, so it gets no Start or Update; only the copies made
		// from it are hung on a glass.
		game.ballPrefab = new GameObject("Ball");
		return game;
	}

	// A glass with its hidden frame, surface and trigger, and one ball.
	public static GlassScript glass (GameScript wheel) {
		GameObject go = make("Glass", wheel.transform);
		go.AddComponent<AudioSource>();
		// With the ball there are four children, so childCount starts at 4; taking the ball away
		// leaves 3, and a revival brings it back to 4.
		foreach (string child in new[] { "GlassFrame", "GlassSurface", "GlassTrigger" }) {
			GameObject c = make(child, go.transform);
			c.SetActive(false);
			// The trigger gets no SpriteRenderer, so only the frame and the surface can be asked
			// for a colour.
			if (child != "GlassTrigger") c.AddComponent<SpriteRenderer>();
		}
		make("Ball", go.transform);
		GlassScript glass = go.AddComponent<GlassScript>();
		glass.upgradeSound = clip("upgrade");
		glass.emptySound = clip("empty");
		return glass;
	}

	// The UI camera takes the UI and option layers.
	public static GameObject optionPanel () {
		GameObject camera = make("UICamera");
		// Shift binds tighter than |, so with UILayer 9 and OptionLayer 10 the mask is 512 | 1024
		// = 1536, which lets FindCameraForLayer pick this camera for UILayer.
		camera.AddComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("UILayer") | 1 << LayerMask.NameToLayer("OptionLayer");
		camera.AddComponent<UICamera>();
		// The panel must stay a child of the camera object, because the tests reach the UICamera
		// through panel.transform.parent.
		GameObject panel = make("OptionPanel", camera.transform);
		panel.SetActive(false);
		return panel;
	}

	// A button on UILayer with its click sound and, where its script has one, the option panel.
	public static T button<T> (GameObject panel = null) where T : MonoBehaviour, new() {
		GameObject go = make(typeof(T).Name);
		go.layer = LayerMask.NameToLayer("UILayer");
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		// The fields are set by reflection, so every script given as T needs a public clickSound
		// field, and an optionPanel field when a panel is passed; a missing field makes GetField
		// return null and SetValue throw.
		typeof(T).GetField("clickSound").SetValue(script, clip("click"));
		if (panel != null) typeof(T).GetField("optionPanel").SetValue(script, panel);
		return script;
	}

	public static UILabel label (string text) {
		GameObject go = make("Label");
		go.AddComponent<UILabel>().text = text;
		go.AddComponent<LocalizePlugin>();
		return go.GetComponent<UILabel>();
	}

	public static void start () {
		// ToArray takes a snapshot, so objects added while the messages run can't break the
		// foreach; calling start again sends Start again.
		foreach (GameObject go in objects.ToArray()) go.SendMessage("Start");
	}

	// Frames of a tenth of a second of game time.
	public static void update (float seconds) {
		// The .01 margin stops a sum of .1f steps that lands just under seconds from running an
		// extra frame: .1 runs one frame, 2 runs twenty and 4.2 runs forty-two.
		for (float t = 0; t < seconds - .01f; t += .1f) {
			// A time scale of 0 gives frames of zero length, so tweens stand still while the game
			// is paused.
			Time.deltaTime = .1f * Time.timeScale;
			foreach (GameObject go in objects.ToArray()) go.SendMessage("Update");
			// The end of frame comes after every Update, and that is when the coroutines waiting
			// on WaitForEndOfFrame go on.
			WaitForEndOfFrame.resume();
		}
	}

	public static void click (Component button) {
		button.gameObject.SendMessage("OnClick");
	}
}

public static class Program {

	static void step (string what) {
		Console.WriteLine();
		Console.WriteLine("== " + what);
	}

	static void show (GlassScript glass) {
		Console.WriteLine("glass: level " + glass.level + ", frame " + glass.transform.FindChild("GlassFrame").gameObject.GetComponent<SpriteRenderer>().color
			+ (glass.transform.FindChild("GlassFrame").gameObject.activeSelf ? " shown" : " hidden") + ", position " + glass.transform.position
			+ ", turned " + glass.transform.localEulerAngles.z + ", children " + glass.transform.childCount + ", gone " + glass.isGone
			+ "; GLASS_COUNT " + PlayerPrefs.GetInt("GLASS_COUNT") + ", GAME_SPEED " + PlayerPrefs.GetFloat("GAME_SPEED")
			+ ", IS_LEVEL_UP " + PlayerPrefs.GetInt("IS_LEVEL_UP") + ", IS_REBIRTH_BALLS " + PlayerPrefs.GetInt("IS_REBIRTH_BALLS"));
	}

	static void moveTo (GlassScript glass, float x, float y, string where) {
		step("the glass at the " + where);
		glass.transform.localPosition = new Vector3(x, y, 0);
		// One frame, so the glass's Update sees the new place exactly once.
		Scene.update(.1f);
		show(glass);
	}

	public static void Main () {
		step("saved data and the start");
		PlayerPrefs.SetInt("SCORE", 120);
		PlayerPrefs.SetFloat("GAME_SPEED", .5f);
		PlayerPrefs.SetInt("GAME_LEVEL", 3);
		PlayerPrefs.SetInt("IS_LEVEL_UP", 1);
		PlayerPrefs.SetInt("IS_REBIRTH_BALLS", 0);

		GlassScript glass = Scene.glass(Scene.wheel());
		GameObject panel = Scene.optionPanel();
		UILabel label = Scene.label("Share");
		GameObject scaled = Scene.make("Background");
		scaled.AddComponent<ScaleScript>();
		Scene.start();
		Console.WriteLine("label: " + label.text + ", spacing " + label.spacingX + "; scale " + scaled.transform.localScale);

		moveTo(glass, 600, 800, "top right, a level pending");
		moveTo(glass, -600, 800, "top left");
		Scene.update(2f);
		show(glass);
		moveTo(glass, -600, -800, "bottom left");
		step("its ball taken away");
		// Once detached, the ball leaves the glass's children but stays in objects.
		glass.transform.FindChild("Ball").parent = null;
		Scene.update(4.2f);
		show(glass);
		PlayerPrefs.SetInt("IS_REBIRTH_BALLS", 1);
		moveTo(glass, 600, 800, "top right, a revive pending");
		Scene.update(1f);
		show(glass);

		// Only OptionScript and ResumeScript are given the panel.
		Component[] buttons = {
			Scene.button<OptionScript>(panel), Scene.button<ResumeScript>(panel), Scene.button<RetryScript>(),
			Scene.button<MoreScript>(), Scene.button<ReviewScript>(), Scene.button<RanklistScript>(),
			Scene.button<TwitterScript>(), Scene.button<TwitterScoreScript>(), Scene.button<SinaWeiboScript>(), Scene.button<SinaWeiboScoreScript>() };
		Camera camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("UILayer"));
		foreach (Component button in buttons) {
			step("click " + button.gameObject.name);
			Scene.click(button);
			Console.WriteLine("panel " + (panel.activeSelf ? "open" : "closed") + ", input mask " + camera.GetComponent<UICamera>().eventReceiverMask
				+ ", time scale " + Time.timeScale + ", screenshot " + File.Exists(Application.persistentDataPath + "/Screenshot.png"));
		}

		step("the calls that the game's other scenes make");
		SharePlugin.shareScoreFacebook(PlayerPrefs.GetInt("SCORE"));
		Scene.update(.1f);
		SharePlugin.shareFacebook();
		Scene.update(.1f);
		LeaderboardPlugin.reportScore(PlayerPrefs.GetInt("SCORE"));

		step("on a Chinese device");
		Application.systemLanguage = SystemLanguage.Chinese;
		label = Scene.label("Share");
		// A new label is needed because the first one's Start already ran in English; only this
		// label gets Start.
		label.gameObject.SendMessage("Start");
		Console.WriteLine("label: " + label.text);
		// Index 7 is the TwitterScoreScript button.
		Scene.click(buttons[7]);
		SharePlugin.shareFacebook();
		Scene.update(.1f);
	}
}
