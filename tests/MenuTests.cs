/*
 * Menu tests start a fresh scene and tap buttons by texture name, checking the resulting game
 * state, drawn layout, host calls and saved preferences. Tests that change the screen size, the UI
 * culture or the language put them back in finally blocks, so later tests start from the English
 * 480 by 800 layout.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MenuTests
{
	[Fact]
	public void StartsInEnglishWithTheEnglishLayoutScaledToTheScreen()
	{
		Play.Start();
		Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);
		Assert.Equal(new Rect(179, 545, 64, 64), Play.Drawn("menuBeginTexture"));
		Assert.Equal("Please enter the number", GameData.inputNumber);
		float moveY = GameData.moveYPerSecond;
		Screen.width = 960;
		Screen.height = 1600;
		try
		{
			Play.Start();
			// Doubling the screen from 480 by 800 doubles the rect: 179, 545 and 64 become 358,
			// 1090 and 128.
			Assert.Equal(new Rect(358, 1090, 128, 128), Play.Drawn("menuBeginTexture"));
		}
		finally
		{
			Screen.width = 480;
			Screen.height = 800;
			// moveYPerSecond is put back with the screen size so later tests see the value read
			// before the change.
			GameData.moveYPerSecond = moveY;
		}
	}

	[Fact]
	public void StartsInChineseWhenTheHostSpeaksIt()
	{
		CultureInfo ui = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
		try
		{
			Play.Start();
			Assert.Equal(new Rect(205, 545, 64, 64), Play.Drawn("menuBeginTexture"));
			Assert.Equal("请输入数字.", GameData.inputNumber);
		}
		finally
		{
			CultureInfo.CurrentUICulture = ui;
			// setEN puts GameData's texts back into English, which the zh-CN start left in
			// Chinese.
			GameData.setEN();
		}
	}

	[Fact]
	public void MainMenuButtonsReachTheirScreensAndTheHost()
	{
		Play.Start();
		Play.Tap("soundControlTexture");
		// Turning sound off is stored under KeyIsSound; tapping the disabled texture turns it back
		// on.
		Assert.False(PlayerPrefs.GetBool("KeyIsSound"));
		Assert.Equal(new Rect(38, 38, 64, 64), Play.Drawn("soundControlDisableTexture"));
		Play.Tap("soundControlDisableTexture");
		Assert.True(GameData.isSound);

		Play.Tap("rateTexture");
		Assert.Contains(Engine.log, l => l.StartsWith("host: showMsgDialog") && l.Contains("| 3 | Rate | Cancel"));
		Play.Tap("scoreBgTexture");
		Assert.Contains("host: openLeaderboard " + (int)GameData.highScore, Engine.log);

		Play.Tap("selectMotoBgTexture");
		Assert.Equal(GAMESTATE.GameSelectMoto, GameData.gameState);
		Play.Tap("selectMotoBackButtonTexture");
		// After going back, the begin button opens the showroom again rather than starting a run.
		Play.Tap("menuBeginBgTexture");
		Assert.Equal(GAMESTATE.GameSelectMoto, GameData.gameState);
		Play.Tap("selectMotoBackButtonTexture");
		Play.Tap("shopTexture");
		Assert.Equal(GAMESTATE.GameShop, GameData.gameState);
		Play.Tap("closeBuyDiamonsTexture");
		Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);

		// Raising the grenade count gives a value to find in the file, which shows that quitting
		// writes the preferences, with an int stored as i: before its value.
		GameData.saveGrenade(GameData.grenadeCount + 1);
		Play.Tap("exitBgTexture");
		Assert.True(Engine.quit);
		string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "playerprefs.json"));
		Assert.Contains("\"grenade\":\"i:" + GameData.grenadeCount + "\"", saved);
	}

	[Fact]
	public void EscapeAndTabStepBackOrPause()
	{
		Play.Start();
		Play.Do("key Escape");
		Assert.Contains("host: startAdsActivity", Engine.log);
		// Tab steps back from both the showroom and the shop to the menu.
		foreach (string screen in new[] { "selectMotoBgTexture", "shopTexture" })
		{
			Play.Tap(screen);
			Play.Do("key Tab");
			Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);
		}
		Play.Tap("shopTexture");
		Play.Tap("buyDiamondsBgPressedTexture");
		Assert.Equal(GAMESTATE.GameShopDiamonds, GameData.gameState);
		Play.Do("key Escape");
		Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);
		Play.StartRun();
		Play.Do("key Escape");
		Assert.Equal(GAMESTATE.GamePause, GameData.gameState);
		Play.Do("key Escape");
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
	}

	[Fact]
	public void ShowroomTurnsTheBikeWrapsOverAllEightAndStartsARunOnTheChoice()
	{
		GameData.saveIndexMoto(0);
		Play.Start();
		Play.Tap("menuBeginBgTexture");
		Transform shown = GameObject.Find("Moto1(Clone)").transform;
		Quaternion before = shown.rotation;
		Play.Do("wait 1");
		Assert.NotEqual(before, shown.rotation);
		Play.Tap("preMotoTexture");
		Assert.NotNull(GameObject.Find("Moto8(Clone)"));
		// From the first bike the previous button wraps to the eighth and removes the first one's
		// clone; next wraps back.
		Assert.Null(GameObject.Find("Moto1(Clone)"));
		Play.Tap("nextMotoTexture");
		Assert.NotNull(GameObject.Find("Moto1(Clone)"));
		Play.Tap("preMotoTexture");
		Play.Tap("selectMotoStartUnLockTexture");
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
		// indexMoto counts from 0, so the eighth bike is saved as 7; Transform enumerates its
		// direct children, where the rider of the chosen bike now sits.
		Assert.Equal(7, PlayerPrefs.GetInt("indexMoto"));
		Assert.Contains(Play.Player.transform.Cast<Transform>(), t => t.name == "Moto8_role");
		Assert.Null(GameObject.Find("Moto8(Clone)"));
	}

	[Fact]
	public void PauseResumesRetriesAndGoesBackToTheMenu()
	{
		Play.Start();
		Play.StartRun();
		Play.Do("wait 2");
		Play.Tap("pauseGameTexture");
		Assert.Equal(GAMESTATE.GamePause, GameData.gameState);
		Assert.True(GameData.highScore >= Play.Player.score);
		Vector3 paused = Play.Player.transform.position;
		Play.Do("wait 1");
		Assert.Equal(paused, Play.Player.transform.position);
		Play.Tap("menuBeginBgTexture");
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
		Play.Do("wait 1");
		Play.Tap("pauseGameTexture");
		// On the pause screen the same textures mean other actions: menuBeginBg resumes, shopBg
		// restarts the run at Scene.start, and selectMotoBg leaves to the menu.
		Play.Tap("shopBgTexture");
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
		Assert.Equal(Scene.start, Play.Player.transform.position);
		Play.Tap("pauseGameTexture");
		Play.Tap("selectMotoBgTexture");
		Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);
	}
}
