// Stand-in for the Unity engine: the members that src/ and the example call, with no renderer, scene or device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Unity clones the components and children and adds (Clone) to the name; this stub makes a
		/// bare object with the same name.
		/// </summary>
		public static Object Instantiate (GameObject original) {
			return new GameObject(original.name);
		}

		// No native memory to release.
		public static void Destroy (Object obj) {}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			// Whatever is yielded waits here for the next WaitForEndOfFrame.resume, unlike Unity,
			// which waits according to the value yielded.
			if (routine.MoveNext()) WaitForEndOfFrame.waiting.Add(routine);
		}
	}

	public class WaitForEndOfFrame {
		internal static List<IEnumerator> waiting = new List<IEnumerator>();
		internal static bool frameDrawn;

		// The engine's end of frame: the frame is drawn, and the coroutines that wait for it go on.
		public static void resume () {
			List<IEnumerator> routines = new List<IEnumerator>(waiting);
			waiting.Clear();
			frameDrawn = true;
			try {
				foreach (IEnumerator routine in routines) if (routine.MoveNext()) waiting.Add(routine);
			} finally {
				frameDrawn = false;
			}
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public int layer;
		public bool activeSelf = true;
		List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		/// <summary>
		/// This stub only sets the flag, so an inactive object still gets Start, Update and OnClick
		/// from Scene, unlike Unity, which sends no messages to inactive objects.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.Find(c => c is T) as T; }

		// As the engine calls Start and Update, and NGUI calls OnClick.
		public void SendMessage (string methodName) {
			// A missing method is skipped silently here, whereas Unity's default logs an error
			// when nothing receives the message.
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, null);
			}
		}
	}

	public class Transform : Component {
		Transform mParent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return mParent; }
			// The local position is kept here, so the world position moves with the new parent;
			// Unity keeps the world position instead.
			set { mParent?.children.Remove(this); mParent = value; value?.children.Add(this); }
		}

		public int childCount { get { return children.Count; } }

		public Transform FindChild (string name) { return children.Find(c => c.gameObject.name == name); }

		Vector3 origin { get { return mParent == null ? new Vector3() : mParent.position; } }

		public Vector3 position {
			// Parent rotation and scale are ignored here, unlike Unity.
			get { return origin + localPosition; }
			set { localPosition = value - origin; }
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) {}
	}

	public class SpriteRenderer : Component { public Color color; }

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip, float volume) { Debug.Log("PlayOneShot " + clip?.name); }
	}

	public class Camera : Component {
		public static List<Camera> allCameras = new List<Camera>();
		public int cullingMask = -1;
		public Camera () { allCameras.Add(this); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// The prefs live only in memory for the life of the process, unlike Unity, which saves
		/// them to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt (string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat (string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
	}

	public static class LayerMask {
		// The built-in layers, then this project's user layers.
		static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "GameLayer", "UILayer", "OptionLayer" };
		public static int NameToLayer (string layerName) { return Array.IndexOf(layers, layerName); }
	}

	public static class Time {
		public static float timeScale = 1f, deltaTime;
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public enum SystemLanguage { Chinese, English }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-persistent")).FullName;
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Debug.Log("LoadLevel " + index);
		}

		// No renderer: the screenshot is a blank PNG of the screen's size.
		public static void CaptureScreenshot (string fileName) {
			File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		int width, height;
		byte[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// No renderer: the pixels stay blank, and are undefined before the frame is drawn.
		public void ReadPixels (Rect source, int destX, int destY) {
			if (!WaitForEndOfFrame.frameDrawn) Debug.Log("Error: ReadPixels called before the frame is drawn");
		}

		public void Apply () {}

		public byte[] EncodeToPNG () {
			MemoryStream stream = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
			return stream.ToArray();
		}
	}

	public class WWWForm {
		internal Dictionary<string, object> fields = new Dictionary<string, object>();
		public void AddField (string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData (string fieldName, byte[] contents, string fileName) { fields[fieldName] = contents; }
	}

	// The device's Java side is not rebuilt: each call is written to the log.
	public class AndroidJavaObject {
		string className;
		public AndroidJavaObject (string className) { this.className = className; }
		public void Call (string methodName, params object[] args) { Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public interface ILocalUser {
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
	}

	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}
