using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene the scripts find by name and the prefabs and inspector values they read, built in code.
/// Art and sound are blank placeholders named after their fields.
/// </summary>
public static class Scene
{
	/// <summary>Where runs start: the scene's Player bike stands here.</summary>
	public static readonly Vector3 start = new Vector3(0, 0.3f, 0);

	/// <summary>Digit strips are cut into cells by NumberTexture.init, so they are as wide as their cells.</summary>
	static readonly Dictionary<string, int[]> strips = new Dictionary<string, int[]>
	{
		{ "numTexture", new[] { 220, 32 } }, { "calibrationTexture", new[] { 36, 12 } },
		{ "passedCarGetScoreNumberTexture", new[] { 260, 34 } }, { "XNumberTexture", new[] { 260, 30 } },
		{ "diamondsCountTexture", new[] { 170, 22 } }, { "speedNumberTexture", new[] { 160, 22 } },
	};

	/// <summary>
	/// GameGUI and GameGUIEN each get their own set of placeholder textures, both sized by the
	/// strip table.
	/// </summary>
	public static void Build()
	{
		Engine.Reset();
		GameObject gui = new GameObject("_GameGUI");
		GameGUI gameGui = gui.AddComponent<GameGUI>();
		Placeholders(gameGui);
		Placeholders(gui.AddComponent<GameGUIEN>());

		// The grenade falls under gravity; the particle bomb is built without it.
		GameObject grenade = Prefab("Grenade", true, new Vector3(0.3f, 0.3f, 0.3f));
		GameObject particleBomb = Prefab("ParticleBomb", false, new Vector3(0.5f, 0.5f, 0.5f));
		// One Explosion prefab serves both the grenade and the particle bomb.
		GameObject explosion = Engine.NewPrefab("Explosion");
		explosion.AddComponent<Renderer>();
		grenade.AddComponent<Grenade>().explosionObj = explosion;
		particleBomb.AddComponent<ParticleBomb>().explosionObj = explosion;
		GameObject wheelTime = Engine.NewPrefab("WheelTime");
		wheelTime.AddComponent<WheelTime>();
		wheelTime.AddComponent<Renderer>();
		// Moto1 to Moto8 all share the same three item prefabs, and index i-1 of motos holds Moto
		// i.
		gameGui.motos = Enumerable.Range(1, 8).Select(i => Bike("Moto" + i, grenade, particleBomb, wheelTime)).ToArray();

		TrackManager tracks = new GameObject("_TrackManager").AddComponent<TrackManager>();
		// Road pieces lie along z with their top face at y 0, since each is a box 1 high centred
		// at y -0.5. Road3 is 144 long, three times the 48 of the short pieces.
		tracks.tracksPref = new[] { 48f, 48f, 48f, 144f, 48f, 96f }
			.Select((length, i) => Box(Engine.NewPrefab("Road" + i), new Vector3(0, -0.5f, 0), new Vector3(12, 1, length)).gameObject).ToArray();
		// The bike markers roll 15 degrees about z; the traffic markers below yaw 10 degrees about
		// y.
		tracks.MotoRotationToL = Marker("MotoRotationToL", 0, 0, 15);
		tracks.MotoRotationToR = Marker("MotoRotationToR", 0, 0, -15);
		tracks.MotoRotationToNo = Marker("MotoRotationToNo", 0, 0, 0);

		CarManager cars = new GameObject("_CarManager").AddComponent<CarManager>();
		cars.carPrefs = new[] { Vehicle("Car1", 4.85f), Vehicle("Car2", 4.85f) };
		cars.trunkPref = new[] { Vehicle("Truck", 4.9f) };
		cars.largeTrunkPref = new[] { Vehicle("LargeTruck", 6.711745f) };
		cars.diamond = Engine.NewPrefab("Diamond");
		cars.diamond.AddComponent<Diamond>();
		cars.diamond.AddComponent<Renderer>();
		// A trigger, so riding into a diamond reports an overlap instead of a physical hit.
		Box(cars.diamond, Vector3.zero, new Vector3(1, 1, 1)).isTrigger = true;
		cars.rotationToL = Marker("rotationToL", 0, -10, 0);
		cars.rotationToR = Marker("rotationToR", 0, 10, 0);
		cars.rotationToNo = Marker("rotationToNo", 0, 0, 0);

		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		mainCamera.transform.position = new Vector3(0, 3, -6);
		GameObject selectMotoCamera = new GameObject("SelectMotoCamera");
		selectMotoCamera.AddComponent<Camera>();
		selectMotoCamera.transform.position = new Vector3(-294, 2, -318);

		SoundController sound = new GameObject("Sound").AddComponent<SoundController>();
		// Every public AudioClip field gets a one-second mono clip: 44100 samples at 44100 Hz.
		foreach (FieldInfo f in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(sound, AudioClip.Create(f.Name, 44100, 1, 44100, false));

		BBFull billboard = new GameObject("Billboard").AddComponent<BBFull>();
		billboard.transform.position = new Vector3(8, 4, 60);
		billboard._Camera = mainCamera.GetComponent<Camera>();
		billboard._RotSpeed = 30;
		new GameObject("FPS").AddComponent<FPSDisplayScript>();
		new GameObject("MotoAnim").AddComponent<MotoAnim>().transform.position = new Vector3(-300, 0, -320);

		// The ridden bike is a clone of Moto1 placed at start and found by the name Player.
		Object.Instantiate(gameGui.motos[0], start, Quaternion.identity).name = "Player";
	}

	static void Placeholders(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)))
		{
			// A field with no strip entry gets 64 by 64.
			int[] size = strips.ContainsKey(f.Name) ? strips[f.Name] : new[] { 64, 64 };
			Texture2D texture = new Texture2D(size[0], size[1]);
			texture.name = f.Name;
			f.SetValue(script, texture);
		}
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	static GameObject Prefab(string name, bool gravity, Vector3 size)
	{
		GameObject go = Engine.NewPrefab(name);
		go.AddComponent<Rigidbody>().useGravity = gravity;
		Box(go, Vector3.zero, size);
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = Engine.NewPrefab(name);
		child.transform.position = localPosition;
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Bike(string name, GameObject grenade, GameObject particleBomb, GameObject wheelTime)
	{
		// The collider is raised by 0.6, so its height of 1.2 spans y 0 to 1.2 above the bike's
		// origin.
		GameObject bike = Prefab(name, false, new Vector3(0.8f, 1.2f, 2f));
		bike.GetComponent<BoxCollider>().center = new Vector3(0, 0.6f, 0);
		Moto moto = bike.AddComponent<Moto>();
		// Base speed. The speed tiers add 2.8 at a time, up to 28.
		moto.forwardMoveSpeed = 16.8f;
		moto.grenade = grenade;
		moto.particleBomb = particleBomb;
		moto.wheelTime = wheelTime;
		Box(Child(bike, "GameObject", Vector3.zero), new Vector3(0, 0.6f, 0.9f), new Vector3(0.6f, 0.8f, 0.4f));
		moto.weiqiSmallRender = new[] { Child(bike, "exhaust_small", new Vector3(0, 0.4f, -1)).AddComponent<Renderer>() };
		moto.weiqiBigRender = new[] { Child(bike, "exhaust_big", new Vector3(0, 0.4f, -1.2f)).AddComponent<Renderer>() };
		Child(bike, "wheel_front", new Vector3(0, 0.3f, 0.7f)).AddComponent<Rotate1>();
		Child(bike, "wheel_back", new Vector3(0, 0.3f, -0.7f)).AddComponent<Rotate1>();
		// Each rider child is named after its bike, for example Moto8_role, so it shows which bike
		// was cloned.
		Child(bike, name + "_role", new Vector3(0, 1, 0)).AddComponent<Renderer>();
		return bike;
	}

	static GameObject Vehicle(string name, float length)
	{
		GameObject vehicle = Engine.NewPrefab(name);
		vehicle.AddComponent<Renderer>();
		Box(vehicle, new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, length));
		return vehicle;
	}

	static Transform Marker(string name, float x, float y, float z)
	{
		GameObject marker = new GameObject(name);
		marker.transform.rotation = Quaternion.Euler(x, y, z);
		return marker.transform;
	}
}
