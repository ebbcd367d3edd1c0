using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Starts the example's scene and drives it with the example's commands.</summary>
static class Play
{
	/// <summary>A fresh scene; what the last one left in the game's static state is cleared first.</summary>
	public static void Start()
	{
		MessengerInternal.eventTable.Clear();
		GameData.gameState = GAMESTATE.GameMenu;
		GameGUI.touchDownPosition = GameGUI.touchUpPosition = new Vector2();
		Game.Start();
		GameObject.Find("_CarManager").GetComponent<CarManager>().destroyAllCars();
	}

	public static string Do(string command)
	{
		string shown = Game.Do(command);
		Assert.DoesNotContain(Engine.log, line => line.StartsWith("error"));
		return shown;
	}

	/// <summary>Taps the middle of the nth drawing of a texture, in the last frame or, as a screen left by a button shows it partly, the next.</summary>
	public static string Tap(string texture, int nth = 0)
	{
		if (Engine.draws.Count(d => d.Key == texture) <= nth) Do("wait 0");
		Rect r = Engine.draws.Where(d => d.Key == texture).ElementAt(nth).Value;
		return Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", r.x + r.width / 2, r.y + r.height / 2));
	}

	public static Rect Drawn(string texture) { return Engine.draws.First(d => d.Key == texture).Value; }

	public static GameGUI Gui { get { return GameObject.Find("_GameGUI").GetComponent<GameGUI>(); } }

	public static Moto Player { get { return GameObject.Find("Player").GetComponent<Moto>(); } }

	/// <summary>From the menu through the showroom to a run on the current bike.</summary>
	public static void StartRun()
	{
		Tap("menuBeginBgTexture");
		Tap("selectMotoStartUnLockTexture");
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
	}
}
