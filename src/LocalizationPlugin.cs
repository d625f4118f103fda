/*
 * Gives UI and share texts in English, or in Chinese when the device language is Chinese and a
 * translation exists. The English texts double as the keys of the Chinese table. The share texts
 * are always Chinese for Sina Weibo, whatever the device language.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizationPlugin : MonoBehaviour {

	public enum SocialPlatform { FACEBOOK, TWITTER, SINA_WEIBO }

	private static string shareString = "Catch the balls with the glasses on the turning wheel. Come and play!";
	private static string shareScoreString = "I caught {0} balls with the glasses on the turning wheel. Can you beat me?";

	// The key is the English text.
	private static Dictionary<string, string> chineseStrings = new Dictionary<string, string>() {
		{ "Share", "分享" },
		{ "Share succeeded!", "分享成功！" },
		{ "Share failed!", "分享失败！" },
		{ "OK", "确定" },
		{ shareString, "用转轮上的杯子接住小球，快来一起玩吧！" },
		{ shareScoreString, "我用转轮上的杯子接住了{0}个小球，你能超过我吗？" },
	};

	/// <summary>
	/// Falls back to the key itself, so an untranslated text such as "Retry" stays English even on
	/// a Chinese device.
	/// </summary>
	public static string getLocalString(string key) {
		if (Application.systemLanguage == SystemLanguage.Chinese && chineseStrings.ContainsKey(key)) {
			return chineseStrings[key];
		}
		return key;
	}

	// Sina Weibo's texts are Chinese on any device.
	public static string getShareString(SocialPlatform platform) {
		if (platform == SocialPlatform.SINA_WEIBO) {
			return chineseStrings[shareString];
		}
		return getLocalString(shareString);
	}

	public static string getShareScoreString(int score, SocialPlatform platform) {
		string format = getLocalString(shareScoreString);
		if (platform == SocialPlatform.SINA_WEIBO) {
			// The Chinese format replaces the localised one, and both hold {0}, so a score of 42
			// lands in either.
			format = chineseStrings[shareScoreString];
		}
		return string.Format(format, score);
	}
}
