/*
 * Forwards calls from Unity to the Android activity. Each method gets UnityPlayer.currentActivity
 * and calls a Java method on it by name, passing numbers as strings, so the activity must define
 * each of those methods. isValidPackage and isValidSign compare the app's package name and its
 * reported signature with fixed values.
 */
using UnityEngine;

public class U3DCallAndroid {
	
	public static bool isZhCN()
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<bool>("isZhCN");
		
	}
	
	public static void submitScore(int score)
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The score is sent as text; for example, 1500 becomes "1500".
		string s = string.Empty+score;
		// A string[] converts to Call's object[] parameter, so its elements are passed as separate
		// arguments: one String here, five in showMsgDialog.
		string[] sMsg = {s};
        jo.Call("submitScore",sMsg);
	}
	
	public static void openLeaderboard(int highscore)
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		string s = string.Empty+highscore;
		string[] sMsg = {s};
		jo.Call("openLeaderboard",sMsg);
	}
	
	public static void showWallAd()
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("startAdsActivity");	
	}
	
	public static void showPopAd()
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("showPopChartBoostAds");	
	}
	
	public static void showMsgDialog(string msgTitle,string msgContext,string dialogId,string btn1Str,string btn2Str)
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		string[] sMsg = {msgTitle,msgContext,dialogId,btn1Str,btn2Str};
		jo.Call("showMsgDialog",sMsg);
	}
	
	
	public static bool  isValidPackage()
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		string packageName = jo.Call<string>("getPackageName");
		// Off Android, the result is always true; on Android, both the package name and the
		// signature must match.
		if(Application.platform == RuntimePlatform.Android)
		{
			return GameData.packageName.Equals(packageName)&&isValidSign();
		}
		return true;
		}
		

		
		
 	public static bool isValidSign()
	{
		AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		string sign = jo.Call<string>("getSign");
		if(sign!=null)
		{
			// The signature is lowercased before the comparison, so letter case in the returned
			// text does not matter; a null signature returns false.
			sign = sign.ToLower();
			if("android.content.pm.signature@eb776b83".Equals(sign))
			{
				return true;
			}
		}
		return false;
	}
		
		
}
