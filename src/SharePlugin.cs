/*
 * Shares to Facebook, Twitter and Sina Weibo. Facebook calls log in if needed, then capture the
 * screen at end of frame on a helper object's coroutine and post it to me/photos. The result is
 * shown in a localized alert. The other services pass localized text and
 * persistentDataPath/Screenshot.png to an Android Java class. That file name matches the one
 * OptionScript passes to CaptureScreenshot.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

public class SharePlugin : MonoBehaviour {

	/// <summary>
	/// Created lazily, this component only hosts coroutines, which static methods cannot start
	/// themselves.
	/// </summary>
	static SharePlugin instance;

	[DllImport ("__Internal")] 
	private static extern void _shareFacebook(string shareText, string shareImagePath);

	[DllImport ("__Internal")] 
	private static extern void _shareTwitter(string shareText, string shareImagePath);

	[DllImport ("__Internal")] 
	private static extern void _shareSinaWeibo(string shareText, string shareImagePath);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public static void init() {
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	private static void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	private static void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	public static void shareScoreFacebook(int score) {

		string shareText = LocalizationPlugin.getShareScoreString(score, LocalizationPlugin.SocialPlatform.FACEBOOK);

		//facebook login
		if (!FB.IsLoggedIn) {
			// The share text is captured in the lambda, so the post can go ahead after a
			// successful login.
			FB.Login("email,publish_actions", result => LoginCallback(result, shareText));
		}else {
			//share
			shareFacebookAndroid(shareText);
		}
	}

	public static void shareFacebook() {

		string shareText = LocalizationPlugin.getShareString(LocalizationPlugin.SocialPlatform.FACEBOOK);
		Debug.Log ("share...");
		//facebook login
		if (!FB.IsLoggedIn) {
			Debug.Log ("no log...");
			FB.Login("email,publish_actions", result => LoginCallback(result, shareText));
		}else {
			//share
			Debug.Log ("loged...");
			shareFacebookAndroid(shareText);
		}
	}

	static void LoginCallback(FBResult result, string shareText)
	{
		
		string lastResponse = null;
		
		// The three outcomes are an error, a cancelled login or a success. Only success continues
		// to the share.
		if (result.Error != null)
			lastResponse = "Error Response:\n" + result.Error;
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
		else
		{
			lastResponse = "Login was successful!";
			shareFacebookAndroid(shareText);
		}
		
		Debug.Log ("lastResponse=" + lastResponse);
	}

	public static void shareFacebookAndroid(string shareText) {
		if (instance == null) instance = new GameObject("SharePlugin").AddComponent<SharePlugin>();
		// The frame buffer can be read only once the frame is drawn.
		instance.StartCoroutine(shareScreenAtEndOfFrame(shareText));
	}

	static IEnumerator shareScreenAtEndOfFrame(string shareText) {
		yield return new WaitForEndOfFrame();

		//save share image
		int width = Screen.width;
		int height = Screen.height;
		// Full-screen RGB24 texture without mipmaps. It is destroyed once the PNG bytes are taken.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);

		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData( "image", bytes, "Screenshot.png");
		wwwForm.AddField( "message", shareText);
		
		// The image goes in the "image" field and the text in "message". ShareCallback reports the
		// outcome.
		FB.API("me/photos", Facebook.HttpMethod.POST, ShareCallback, wwwForm);
	}
	
	static void ShareCallback(FBResult result)
	{
		// Any non-empty error shows the failure alert.
		if (!string.IsNullOrEmpty(result.Error))
		{
			AlertPlugin.alert(LocalizationPlugin.getLocalString("Share"), 
			                  LocalizationPlugin.getLocalString("Share failed!"), 
			                  LocalizationPlugin.getLocalString("OK"));
		}
		else
		{
			AlertPlugin.alert(LocalizationPlugin.getLocalString("Share"), 
			                  LocalizationPlugin.getLocalString("Share succeeded!"), 
			                  LocalizationPlugin.getLocalString("OK"));
		}
	}

	public static void shareScoreTwitter(int score) {
		string shareText = LocalizationPlugin.getShareScoreString(score, LocalizationPlugin.SocialPlatform.TWITTER);
		// Each call makes a new Java object and calls its share method. The score variants differ
		// only in getting their text from getShareScoreString.
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.share.SharePlugin");
		activity.Call("share", shareText, Application.persistentDataPath + "/Screenshot.png");
	}
	
	public static void shareTwitter() {
		string shareText = LocalizationPlugin.getShareString(LocalizationPlugin.SocialPlatform.TWITTER);
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.share.SharePlugin");
		activity.Call("share", shareText, Application.persistentDataPath + "/Screenshot.png");
	}
	
	public static void shareScoreSinaWeibo(int score) {
		string shareText = LocalizationPlugin.getShareScoreString(score, LocalizationPlugin.SocialPlatform.SINA_WEIBO);
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.share.SharePlugin");
		activity.Call("share", shareText, Application.persistentDataPath + "/Screenshot.png");

	}
	
	public static void shareSinaWeibo() {
		string shareText = LocalizationPlugin.getShareString(LocalizationPlugin.SocialPlatform.SINA_WEIBO);
		AndroidJavaObject activity = new AndroidJavaObject("com.garlavio.share.SharePlugin");
		activity.Call("share", shareText, Application.persistentDataPath + "/Screenshot.png");
	}
}
