/*
 * Crash and scene-piece tests drive the game through Play and read the results from Engine.log,
 * Engine.draws and GameData. The crash test runs a ride-and-crash loop three times and checks the
 * game-over sequence second by second. It then checks the two other ways out of a crash. The other
 * tests check sound switched off, the FPS counter, the billboard, the moto animation and the digit
 * drawing of showNumber.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class CrashTests
{
	/// <summary>
	/// Counts drawings with no texture name at x 231 or more on row y; the game-over screen shows
	/// one per digit, so a score of 305 gives 3.
	/// </summary>
	static int DigitsAt(float y) { return Engine.draws.Count(d => d.Key == null && d.Value.x >= 231 && d.Value.y == y); }

	[Fact]
	public void HittingAVehicleEndsTheRunAndCyclesTheAfterCrashStepOverRuns()
	{
		// Both counters are zeroed so the after-crash steps come in the order listed in steps.
		GameData.retryCount = 0;
		GameData.playGameCount = 0;
		Play.Ride(6);
		string[] steps = { "host: showPopChartBoostAds", "host: startAdsActivity", "host: showMsgDialog" };
		foreach (string step in steps)
		{
			Play.Do("wait 1");
			Moto bike = Play.Player;
			Play.BehindNextVehicle(5);
			Play.Do("wait 0.5");
			Assert.Equal(GAMESTATE.GameOver, GameData.gameState);
			Assert.Equal(1, Engine.log.Count(l => l == "sound: crash"));
			Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.loop), a => Assert.False(a.isPlaying));
			Assert.True(GameData.highScore >= bike.score);
			Assert.Equal(GameData.highScore, PlayerPrefs.GetFloat("highscore"));
			float y = bike.transform.position.y;
			Play.Do("wait 1");
			Assert.True(bike.transform.position.y < y - 1);
			Assert.DoesNotContain(Engine.draws, d => d.Key == "gameOverLableTexture");
			Play.Do("wait 1");
			Assert.Contains(Engine.draws, d => d.Key == "gameOverLableTexture");
			Assert.Equal(((int)bike.playTime).ToString().Length, DigitsAt(130));
			Assert.Equal(((int)bike.playDistance).ToString().Length, DigitsAt(176));
			Assert.Equal(((int)bike.score).ToString().Length, DigitsAt(221));
			Assert.Equal(((int)GameData.highScore).ToString().Length, DigitsAt(285));
			// Host lines carry arguments after the call name, so only their first two words are
			// compared with the step.
			Assert.DoesNotContain(step, Engine.log.Select(l => l.Split(' ')[0] + " " + l.Split(' ')[1]));
			Play.Do("wait 1.5");
			Assert.Contains(step, Engine.log.Select(l => l.Split(' ')[0] + " " + l.Split(' ')[1]));
			Play.Tap("shopBgTexture");
			Assert.Contains("host: submitScore " + (int)bike.score, Engine.log);
			// Cleared so the next crash is checked for exactly one crash sound and its step is
			// looked for afresh.
			Engine.log.Clear();
			Play.Tap("menuBeginBgTexture");
			Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
		}
		// A fourth crash, left for 3 seconds, is ended from the game-over screen back to the menu;
		// a fifth is left with Escape at 0.5 seconds.
		Play.Do("wait 1");
		Play.BehindNextVehicle(5);
		Play.Do("wait 3");
		Play.Tap("selectMotoBgTexture");
		Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);
		Play.StartRun();
		Play.Do("wait 1");
		Play.BehindNextVehicle(5);
		Play.Do("wait 0.5");
		Play.Do("key Escape");
		Assert.Equal(GAMESTATE.GameMenu, GameData.gameState);
	}

	[Fact]
	public void SoundOffPlaysNothing()
	{
		Play.Start();
		Play.Tap("soundControlTexture");
		Engine.log.Clear();
		Play.StartRun();
		Play.Do("down 240 400");
		Play.Do("wait 3");
		Play.Do("up");
		Play.BehindNextVehicle(5);
		Play.Do("wait 1");
		Assert.Equal(GAMESTATE.GameOver, GameData.gameState);
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("sound"));
		Play.Do("wait 2");
		Play.Tap("selectMotoBgTexture");
		// Sound is turned back on so the stored setting is not left off for later tests.
		Play.Tap("soundControlDisableTexture");
	}
}

public class ScenePieceTests
{
	[Fact]
	public void FpsCounterBillboardAndMotoAnimDoTheirWork()
	{
		Play.Start();
		Play.Do("wait 3");
		Assert.InRange(Object.FindObjectsOfType(typeof(FPSDisplayScript)).Cast<FPSDisplayScript>().Single().lastFPS, 49, 52);
		Transform board = GameObject.Find("Billboard").transform;
		Vector3 toCamera = (GameObject.Find("Main Camera").transform.position - board.position).normalized;
		Quaternion turn = board.rotation;
		Assert.Equal(1, Vector3.Dot(board.rotation * Vector3.forward, toCamera), 3);
		Play.Do("wait 0");
		Assert.NotEqual(turn, board.rotation);
		Assert.Equal(-220, GameObject.Find("MotoAnim").transform.position.z, 3);
	}

	[Fact]
	public void ShowNumberDrawsOneCellPerDigitAtItsPlace()
	{
		Texture2D strip = new Texture2D(10, 8);
		strip.name = "strip";
		Engine.draws.Clear();
		GameTools.showNumber(strip, 305, 20, 16);
		// 305 has three digits, so three rects come out, stepping 20 in x from 0, each 16 wide and
		// as high as the 8-pixel strip.
		Assert.Equal(new[] { new Rect(0, 0, 16, 8), new Rect(20, 0, 16, 8), new Rect(40, 0, 16, 8) }, Engine.draws.Select(d => d.Value));
	}
}
