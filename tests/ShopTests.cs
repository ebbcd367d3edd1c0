/*
 * Covers the shop and its persistence. It tests the buy dialog's count checks and the diamonds
 * page. It tests payment callbacks keyed by product id and the Android package check that stops
 * the game. It also runs the game as a separate process twice to show progress survives a restart.
 */
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void BuyDialogTakesAGoodCountAndRefusesTheRest()
	{
		// Starts with 100 diamonds and 3 grenades, so buying 2 at 30 each leaves 5 grenades and 40
		// diamonds.
		GameData.saveDiamonds(100);
		GameData.saveGrenade(3);
		Play.Start();
		Play.Tap("shopTexture");
		Play.Tap("buyButtonBgTexture", 0);
		Assert.Equal(GAMESTATE.GameBuy, GameData.gameState);
		Assert.Contains(GameData.grenadeDesc, Engine.texts);
		Play.Do("type 2");
		Play.Tap("buyButtonBgTexture", 3);
		Assert.Equal(5, GameData.grenadeCount);
		Assert.Equal(40, GameData.diamonds);
		Assert.Contains(GameData.buySuccess, Engine.texts);
		// Backspace clears the previous 2 so the field holds only 0, which is refused.
		Play.Do("key Backspace");
		Play.Do("type 0");
		Play.Tap("buyButtonBgTexture", 3);
		Assert.Contains(GameData.inputNumber, Engine.texts);
		Play.Do("key Backspace");
		// Two more would cost 60 against 40 held, so the purchase is refused and nothing changes.
		Play.Do("type 2");
		Play.Tap("buyButtonBgTexture", 3);
		Assert.Contains(GameData.diamondsNotEnough, Engine.texts);
		// Appending x makes the field non-numeric, which is answered with inputNumber.
		Play.Do("type x");
		Play.Do("wait 6");
		Play.Tap("buyButtonBgTexture", 3);
		Assert.Contains(GameData.inputNumber, Engine.texts);
		Assert.Equal(5, GameData.grenadeCount);
		Assert.Equal(40, GameData.diamonds);
		Play.Do("tap 414 272");
		Assert.Equal(GAMESTATE.GameShop, GameData.gameState);
	}

	[Fact]
	public void DiamondsPageGivesOneHundredAndShowsTheWallAd()
	{
		GameData.saveDiamonds(0);
		Play.Start();
		Play.Tap("shopTexture");
		Play.Tap("buyDiamondsBgPressedTexture");
		Play.Tap("getDiamondsButtonTexture");
		Assert.Equal(100, GameData.diamonds);
		Assert.Contains("Get diamonds:100", Engine.texts);
		Assert.Contains("host: startAdsActivity", Engine.log);
		Play.Tap("propsBgPressedTexture");
		Assert.Equal(GAMESTATE.GameShop, GameData.gameState);
	}

	[Fact]
	public void PaySuccessCreditsThePackOfTheProductId()
	{
		GameData.saveDiamonds(0);
		Play.Start();
		// Credits by product id: d8000 gives 8000, android.test.purchased gives 2000 and an
		// unrecognised id gives 3000.
		Play.Gui.PaySuccess("d8000");
		Assert.Equal(8000, GameData.diamonds);
		Play.Gui.PaySuccess("android.test.purchased");
		Assert.Equal(10000, GameData.diamonds);
		Play.Gui.PaySuccess("unknown");
		Assert.Equal(13000, GameData.diamonds);
		Play.Do("wait 0");
		Assert.Contains("Get diamonds:3000", Engine.texts);
	}

	[Fact]
	public void OnAndroidAStrangePackageOrSignatureStopsTheGame()
	{
		Application.platform = RuntimePlatform.Android;
		try
		{
			Play.Start();
			Assert.Equal(0, Play.Gui.scaleX);
			UnityPlayerActivity.packageName = GameData.packageName;
			Play.Start();
			Assert.Equal(0, Play.Gui.scaleX);
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
			UnityPlayerActivity.packageName = "com.unity3d.player.standin";
		}
		Play.Start();
		Assert.Equal(1, Play.Gui.scaleX);
	}

	[Fact]
	public void ProgressOutlivesARestartOfTheExample()
	{
		string home = Path.Combine(Path.GetTempPath(), "game-home-" + Path.GetRandomFileName());
		// The first run buys and changes settings through screen taps. The second run only prints
		// the screen, read from the same HOME.
		Run(home, "tap 70 70", "tap 314 462", "tap 233 122", "tap 176 183", "tap 447 58", "tap 196 521", "tap 58 538", "tap 205 630");
		string[] shown = Run(home, "screen");
		Assert.StartsWith("GameMenu score 0 speed 0 km/h x1 diamonds 100 grenades 3 bombs 3 wheel times 3", shown[0]);
		Assert.Contains(shown, l => l.StartsWith("  soundControlDisableTexture"));
		Assert.Contains("\"indexMoto\":\"i:7\"", File.ReadAllText(Path.Combine(home, ".local/share/unity-standin/playerprefs.json")));
		Directory.Delete(home, true);
	}

	static string[] Run(string home, params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Game).Assembly.Location);
		start.Environment["HOME"] = home;
		// Removing XDG_DATA_HOME makes the saved prefs land under HOME/.local/share, the path read
		// below.
		start.Environment.Remove("XDG_DATA_HOME");
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		using (Process example = Process.Start(start))
		{
			// Every command goes on its own line, with quit added last so the process exits and
			// ReadToEnd returns.
			example.StandardInput.Write(string.Join("\n", commands.Concat(new[] { "quit" })) + "\n");
			string output = example.StandardOutput.ReadToEnd();
			example.WaitForExit();
			// Sound and host lines are dropped, then one line per command sent, so what remains
			// begins with the screen output.
			return output.Split('\n').Where(l => !l.StartsWith("sound") && !l.StartsWith("host")).Skip(commands.Length).ToArray();
		}
	}
}
