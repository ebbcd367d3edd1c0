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
		GameData.isSound = true;
		CarManager.passedCarScoreList.Clear();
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

	/// <summary>Taps the middle of the nth drawing of a texture in a fresh frame (the frame of a button's press may show the old screen).</summary>
	public static string Tap(string texture, int nth = 0)
	{
		Do("wait 0");
		Rect r = Engine.draws.Where(d => d.Key == texture).ElementAt(nth).Value;
		return Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", r.x + r.width / 2, r.y + r.height / 2));
	}

	public static Rect Drawn(string texture) { return Engine.draws.First(d => d.Key == texture).Value; }

	public static GameGUI Gui { get { return GameObject.Find("_GameGUI").GetComponent<GameGUI>(); } }

	public static Moto Player { get { return GameObject.Find("Player").GetComponent<Moto>(); } }

	/// <summary>A run on the first bike with traffic from a seeded Random, the bike set at x (6 is beside the lanes).</summary>
	public static Moto Ride(float x)
	{
		GameData.saveIndexMoto(0);
		Start();
		UnityEngine.Random.seed = 7;
		StartRun();
		Vector3 p = Player.transform.position;
		p.x = x;
		Player.transform.position = p;
		return Player;
	}

	/// <summary>The live objects cloned from the named prefabs.</summary>
	public static GameObject[] Clones(params string[] prefabs)
	{
		return Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject)
			.Where(g => prefabs.Any(p => g.name == p + "(Clone)")).ToArray();
	}

	public static GameObject[] Vehicles { get { return Clones("Car1", "Car2", "Truck", "LargeTruck"); } }

	/// <summary>Puts the bike in the lane of the nearest vehicle at least 10 ahead, that far behind its middle.</summary>
	public static GameObject BehindNextVehicle(float distance)
	{
		Transform bike = Player.transform;
		GameObject next = Vehicles.Where(v => v.transform.position.z > bike.position.z + 10).OrderBy(v => v.transform.position.z).First();
		bike.position = new Vector3(next.transform.position.x, bike.position.y, next.transform.position.z - distance);
		return next;
	}

	/// <summary>From the menu through the showroom to a run on the current bike.</summary>
	public static void StartRun()
	{
		Tap("menuBeginBgTexture");
		Tap("selectMotoStartUnLockTexture");
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
	}
}
