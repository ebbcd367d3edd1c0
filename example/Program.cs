using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene, runs the frames and turns typed commands into input. Points
/// are pixels from the top left of the 480x800 screen.
/// </summary>
public static class Game
{
	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Engine.output = Console.Out;
		Console.WriteLine(Start());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			try
			{
				Console.WriteLine(Do(line));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine(Do(""));
			}
		}
	}

	/// <summary>Builds the scene and runs its first frame.</summary>
	public static string Start()
	{
		Scene.Build();
		Engine.Frame();
		return Status();
	}

	/// <summary>Runs one command and returns what the screen then shows.</summary>
	public static string Do(string command)
	{
		string[] w = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0])
		{
			case "tap":
				Engine.MouseDown(Number(w[1]), Screen.height - Number(w[2]));
				Engine.Frame();
				Engine.MouseUp();
				Engine.Frame();
				break;
			case "down":
				Engine.MouseDown(Number(w[1]), Screen.height - Number(w[2]));
				Engine.Frame();
				break;
			case "up":
				Engine.MouseUp();
				Engine.Frame();
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Engine.KeyDown(key);
				Run(w.Length > 2 ? Number(w[2]) : 0);
				Engine.KeyUp(key);
				break;
			case "tilt":
				Engine.Tilt(Number(w[1]));
				Engine.Frame();
				break;
			case "type":
				Engine.Type(command.Substring(command.IndexOf("type", StringComparison.Ordinal) + 5));
				Engine.Frame();
				break;
			case "wait":
				Run(Number(w[1]));
				break;
			case "screen":
				return Status() + string.Concat(Engine.draws.Select(d => "\n  " + (d.Key ?? "digit") + " " + d.Value));
			default:
				return "commands: tap X Y, down X Y, up, key K [SECONDS] (Escape, Tab, A, D, Backspace), tilt Y, type TEXT, wait SECONDS, screen, quit";
		}
		return Status();
	}

	/// <summary>At least one frame, then as many as the seconds take.</summary>
	static void Run(float seconds)
	{
		int frames = Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime));
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The state, the HUD's numbers and the texts the last frame showed.</summary>
	public static string Status()
	{
		Moto moto = GameObject.Find("_GameGUI").GetComponent<GameGUI>().playerJs;
		string status = string.Format(CultureInfo.InvariantCulture,
			"{0} score {1} speed {2} km/h x{3} diamonds {4} grenades {5} bombs {6} wheel times {7} high score {8}",
			GameData.gameState, moto == null ? 0 : (int)moto.score, moto == null ? 0 : (int)(moto.forwardMoveSpeed * 3.6f),
			moto == null ? 1 : moto.timesScore, GameData.diamonds, GameData.grenadeCount, GameData.particleBombCount,
			GameData.wheelTimeCount, (int)GameData.highScore);
		return status + string.Concat(Engine.texts.Select(t => "\n  \"" + t.Replace("\r\n", " ") + "\""));
	}
}
