/*
 * Drives the game scripts through the Scene helpers and checks the results in PlayerPrefs, in
 * component state and in console output. Scene.objects, PlayerPrefs and the engine's fields are
 * static and shared, so the assembly attribute runs the tests one at a time. The constructor
 * resets the values the cases change before it builds a fresh wheel and glass. log swaps
 * Console.Out to capture what Debug.Log and the Android calls print, and at places the glass and
 * runs one frame.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts joined as the example joins them: PlayerPrefs and the engine stand-in are static.
public class GameTests {

	GameScript wheel;
	GlassScript glass;

	/// <summary>
	/// PlayerPrefs and the static fields outlive each test, so the constructor resets the ones the
	/// cases change; clearing objects keeps earlier tests' objects from getting more messages.
	/// </summary>
	public GameTests () {
		Scene.objects.Clear();
		Time.timeScale = 1f;
		Application.systemLanguage = SystemLanguage.English;
		Application.platform = RuntimePlatform.Android;
		PlayGamesPlatform.SignInSucceeds = true;
		FB.IsLoggedIn = false;
		FB.ApiError = null;
		foreach (string key in new[] { "IS_LEVEL_UP", "IS_REBIRTH_BALLS", "IS_GAME_OVER", "LEADERBOARD_FAIL_TIME" }) PlayerPrefs.SetInt(key, 0);
		wheel = Scene.wheel();
		glass = Scene.glass(wheel);
	}

	static string log (Action action) {
		StringWriter writer = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(writer);
		try { action(); } finally { Console.SetOut(console); }
		return writer.ToString();
	}

	/// <summary>
	/// The wheel sits at the origin, so this local place is also the world place; one .1 s frame
	/// runs, and its log is returned.
	/// </summary>
	string at (float x, float y) {
		glass.transform.localPosition = new Vector3(x, y, 0);
		return log(() => Scene.update(.1f));
	}

	Color color (string child) {
		return glass.transform.FindChild(child).gameObject.GetComponent<SpriteRenderer>().color;
	}

	[Fact]
	public void GlassLevelRecoloursFrameAndSurface () {
		glass.gameObject.SendMessage("Start");
		// Raising the level to 4 is expected to play the upgrade sound, make the frame opaque and
		// give the surface the same colour at alpha 128/255, about .5.
		Assert.Contains("PlayOneShot upgrade", log(() => glass.level = 4));
		Assert.Equal(new Color(160/255f, 32/255f, 240/255f), color("GlassFrame"));
		Assert.Equal(new Color(160/255f, 32/255f, 240/255f, 128/255f), color("GlassSurface"));

		// Dropping to 0 is expected to play nothing and turn the frame white, and level 7 to
		// whiten the surface as well.
		Assert.DoesNotContain("PlayOneShot", log(() => glass.level = 0));
		Assert.Equal(new Color(1, 1, 1), color("GlassFrame"));
		glass.level = 7;
		Assert.Equal(new Color(1, 1, 1, 128/255f), color("GlassSurface"));
	}

	[Fact]
	public void GlassAtTopLeftCountsOncePerPassAndTurns () {
		glass.gameObject.SendMessage("Start");
		PlayerPrefs.SetInt("GLASS_COUNT", 9);
		PlayerPrefs.SetFloat("GAME_SPEED", .35f);
		// Two frames at top left count as one pass: GLASS_COUNT 9 becomes 10, and GAME_SPEED .35
		// is expected to become .4.
		at(-600, 800);
		at(-600, 800);
		Assert.Equal(10, PlayerPrefs.GetInt("GLASS_COUNT"));
		Assert.Equal(.4f, PlayerPrefs.GetFloat("GAME_SPEED"));
		Scene.update(2.5f);
		Assert.Equal(-360f, glass.transform.localEulerAngles.z, 2);

		PlayerPrefs.SetInt("GLASS_COUNT", 24);
		PlayerPrefs.SetFloat("GAME_SPEED", .45f);
		// A visit to top right lets the next top left count again, 24 to 25, while a speed of .45
		// is expected to stay as it is.
		at(600, 800);
		at(-600, 800);
		Assert.Equal(25, PlayerPrefs.GetInt("GLASS_COUNT"));
		Assert.Equal(.45f, PlayerPrefs.GetFloat("GAME_SPEED"));
	}

	[Fact]
	public void GlassAtTopRightTakesPendingLevelOnlyAtLevelZeroAndShows () {
		glass.gameObject.SendMessage("Start");
		PlayerPrefs.SetInt("IS_LEVEL_UP", 1);
		PlayerPrefs.SetInt("GAME_LEVEL", 3);
		// At level 0 a pending GAME_LEVEL of 3 is expected to give level 2, clear IS_LEVEL_UP and
		// show the trigger.
		at(600, 800);
		Assert.Equal(2, glass.level);
		Assert.Equal(0, PlayerPrefs.GetInt("IS_LEVEL_UP"));
		Assert.True(glass.transform.FindChild("GlassTrigger").gameObject.activeSelf);

		PlayerPrefs.SetInt("IS_LEVEL_UP", 1);
		PlayerPrefs.SetInt("GAME_LEVEL", 6);
		// Now at level 2, the glass is expected to leave both the pending level and its flag
		// alone.
		at(600, 800);
		Assert.Equal(2, glass.level);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_LEVEL_UP"));
	}

	[Fact]
	public void EmptyGlassIsHandedInAndRevivedAtTopRight () {
		glass.gameObject.SendMessage("Start");
		glass.transform.FindChild("Ball").parent = null;
		// Before any visit to top right, bottom left is expected not to hand in the empty glass.
		at(-600, -800);
		Assert.False(glass.isGone);

		at(600, 800);
		Assert.Contains("PlayOneShot empty", at(-600, -800));
		Assert.True(glass.isGone);
		Scene.update(4.5f);
		Assert.Equal(-1f, glass.transform.position.x, 2);

		PlayerPrefs.SetInt("IS_REBIRTH_BALLS", 1);
		// The revival gives the glass a new ball, so 3 children become 4, and clears the flag;
		// fifteen frames then finish the 1 s move back to where the glass was lost.
		at(600, 800);
		Assert.False(glass.isGone);
		Assert.Equal(4, glass.transform.childCount);
		Assert.Equal(0, PlayerPrefs.GetInt("IS_REBIRTH_BALLS"));
		Scene.update(1.5f);
		Assert.Equal(-600f, glass.transform.position.x, 2);
		Assert.Equal(-800f, glass.transform.position.y, 2);
	}

	[Fact]
	public void SignInAtStartIsSkippedAfterThreeFailures () {
		PlayGamesPlatform.SignInSucceeds = false;
		// Three failed sign-ins at Start are counted in LEADERBOARD_FAIL_TIME; a fourth Start then
		// tries no sign-in, even though it would succeed.
		for (int i = 0; i < 3; i++) wheel.gameObject.SendMessage("Start");
		Assert.Equal(3, PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME"));
		PlayGamesPlatform.SignInSucceeds = true;
		Assert.DoesNotContain("Authentication", log(() => wheel.gameObject.SendMessage("Start")));

		// Below three failures, Start signs in, logs that FB.Init completed and resets the count
		// to 0.
		PlayerPrefs.SetInt("LEADERBOARD_FAIL_TIME", 2);
		Assert.Contains("FB.Init completed", log(() => wheel.gameObject.SendMessage("Start")));
		Assert.Equal(0, PlayerPrefs.GetInt("LEADERBOARD_FAIL_TIME"));
	}

	[Fact]
	public void LeaderboardButtonSignsInFirstWhenSignedOut () {
		PlayGamesPlatform.SignInSucceeds = false;
		wheel.gameObject.SendMessage("Start");
		RanklistScript button = Scene.button<RanklistScript>();
		// While sign-in fails, the button shows no leaderboard; once it succeeds, a click signs in
		// first, and the next click goes straight to the leaderboard.
		Assert.DoesNotContain("ShowLeaderboardUI", log(() => Scene.click(button)));

		PlayGamesPlatform.SignInSucceeds = true;
		Assert.Contains("Authentication successful\nShowLeaderboardUI", log(() => Scene.click(button)));
		Assert.StartsWith("ShowLeaderboardUI", log(() => Scene.click(button)));
	}

	[Fact]
	public void ScoreIsReportedOnTheDeviceOnly () {
		wheel.gameObject.SendMessage("Start");
		Assert.Contains("ReportScore 5 to", log(() => LeaderboardPlugin.reportScore(5)));
		Application.platform = RuntimePlatform.OSXEditor;
		Assert.Empty(log(() => LeaderboardPlugin.reportScore(5)));
	}

	[Fact]
	public void LabelIsLocalisedOnAChineseDevice () {
		UILabel english = Scene.label("Share");
		UILabel chinese = Scene.label("Share");
		UILabel unknown = Scene.label("Retry");
		// The English label's Start runs before the language changes; the unknown text stays as it
		// was, and the Chinese label also gets a spacingX of 6.
		english.gameObject.SendMessage("Start");
		Application.systemLanguage = SystemLanguage.Chinese;
		chinese.gameObject.SendMessage("Start");
		unknown.gameObject.SendMessage("Start");
		Assert.Equal("Share", english.text);
		Assert.Equal("分享", chinese.text);
		Assert.Equal("Retry", unknown.text);
		Assert.Equal(6, chinese.spacingX);
	}

	[Fact]
	public void OptionPausesAndResumeGivesInputBack () {
		GameObject panel = Scene.optionPanel();
		string screenshot = Application.persistentDataPath + "/Screenshot.png";
		File.Delete(screenshot);
		Scene.click(Scene.button<OptionScript>(panel));
		UICamera camera = panel.transform.parent.gameObject.GetComponent<UICamera>();
		Assert.True(panel.activeSelf);
		// 1 << 10 is OptionLayer alone, so only the panel takes input while the game is paused at
		// a time scale of 0.
		Assert.Equal(1 << 10, camera.eventReceiverMask);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(File.Exists(screenshot));

		ResumeScript resume = Scene.button<ResumeScript>(panel);
		// While IS_GAME_OVER is set, resume keeps the pause; once it is cleared, resume hides the
		// panel and gives input back to GameLayer and UILayer, 256 | 512 = 768.
		PlayerPrefs.SetInt("IS_GAME_OVER", 1);
		Scene.click(resume);
		Assert.Equal(0f, Time.timeScale);
		PlayerPrefs.SetInt("IS_GAME_OVER", 0);
		Scene.click(resume);
		Assert.False(panel.activeSelf);
		Assert.Equal(1 << 8 | 1 << 9, camera.eventReceiverMask);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RetryMoreAndReviewReachTheDevice () {
		// Retry is expected to reload the current level, 2 here, hide the banner ad and end the
		// analytics session.
		Application.loadedLevel = 2;
		string retry = log(() => Scene.click(Scene.button<RetryScript>()));
		Assert.Contains("LoadLevel 2", retry);
		Assert.Contains("com.garlavio.ad.AdPlugin.hideBannerAd()", retry);
		Assert.Contains("com.garlavio.flurry.FlurryPlugin.endSession()", retry);
		Assert.Contains("com.garlavio.more.MorePlugin.more()", log(() => Scene.click(Scene.button<MoreScript>())));
		Assert.Contains("com.garlavio.review.ReviewPlugin.review()", log(() => Scene.click(Scene.button<ReviewScript>())));
	}

	[Fact]
	public void ScaleFitsA16By9Screen () {
		// Screen is static, so the size is set here; a 1080 by 1920 screen is expected to give an
		// x scale of .75 and leave z at 1.
		Screen.width = 1080;
		Screen.height = 1920;
		GameObject go = Scene.make("Background");
		go.AddComponent<ScaleScript>();
		go.SendMessage("Start");
		Assert.Equal(.75f, go.transform.localScale.x, 4);
		Assert.Equal(1f, go.transform.localScale.z);
	}

	[Fact]
	public void FacebookShareLogsInPostsAndAlerts () {
		wheel.gameObject.SendMessage("Start");
		// The .1 s frame gives the share its end of frame; no ReadPixels error in the log means
		// the pixels were read after the frame was drawn.
		string share = log(() => { SharePlugin.shareFacebook(); Scene.update(.1f); });
		Assert.Contains("FB.Login", share);
		Assert.Contains("FB.API POST me/photos: Catch the balls", share);
		Assert.Contains("AlertPlugin.alert(Share, Share succeeded!, OK)", share);
		Assert.DoesNotContain("ReadPixels", share);

		// ApiError stays set for the last share, which checks only that a post follows a fresh
		// login.
		FB.ApiError = "refused";
		string failed = log(() => { SharePlugin.shareScoreFacebook(7); Scene.update(.1f); });
		Assert.Contains("FB.API POST me/photos: I caught 7 balls", failed);
		Assert.Contains("AlertPlugin.alert(Share, Share failed!, OK)", failed);

		FB.IsLoggedIn = false;
		Assert.Contains("FB.API POST me/photos: I caught 8 balls", log(() => { SharePlugin.shareScoreFacebook(8); Scene.update(.1f); }));
	}

	[Fact]
	public void TwitterAndSinaWeiboShareTheScreenshot () {
		PlayerPrefs.SetInt("SCORE", 42);
		// Each share is expected to end with the screenshot path; the Sina Weibo texts are Chinese
		// even though the device language stays English.
		string path = ", " + Application.persistentDataPath + "/Screenshot.png)";
		Assert.Contains("SharePlugin.share(Catch the balls", log(() => Scene.click(Scene.button<TwitterScript>())));
		Assert.Contains("I caught 42 balls with the glasses on the turning wheel. Can you beat me?" + path, log(() => Scene.click(Scene.button<TwitterScoreScript>())));
		Assert.Contains("SharePlugin.share(用转轮上的杯子接住小球", log(() => Scene.click(Scene.button<SinaWeiboScript>())));
		Assert.Contains("SharePlugin.share(我用转轮上的杯子接住了42个小球", log(() => Scene.click(Scene.button<SinaWeiboScoreScript>())));
	}
}
