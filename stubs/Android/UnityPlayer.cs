// Stand-in for the Android host: the activity the game reaches through
// AndroidJavaClass("com.unity3d.player.UnityPlayer").currentActivity, with the leaderboard, ad and
// dialog services behind it. It answers from this machine and prints each request; no service is reached.
using System.Globalization;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public class UnityPlayerActivity
	{
		/// <summary>The package this activity reports; a test may set another.</summary>
		public static string packageName = "com.unity3d.player.standin";

		public bool isZhCN() { return CultureInfo.CurrentUICulture.Name == "zh-CN"; }

		public string getPackageName() { return packageName; }

		/// <summary>This stand-in's own signing certificate, not the game's.</summary>
		public string getSign() { return "android.content.pm.Signature@5e1f0000"; }

		public void submitScore(string score) { Engine.Print("host: submitScore " + score); }

		public void openLeaderboard(string highScore) { Engine.Print("host: openLeaderboard " + highScore); }

		public void startAdsActivity() { Engine.Print("host: startAdsActivity"); }

		public void showPopChartBoostAds() { Engine.Print("host: showPopChartBoostAds"); }

		public void showMsgDialog(string title, string message, string dialogId, string button1, string button2)
		{
			Engine.Print(string.Format("host: showMsgDialog {0} | {1} | {2} | {3} | {4}", title, message, dialogId, button1, button2));
		}
	}
}
