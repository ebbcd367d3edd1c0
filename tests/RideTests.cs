/*
 * Drives a whole ride through text commands. Each test starts a ride, advances time with waits,
 * presses, keys and tilts, then checks the bike, camera, road pieces, traffic, diamonds and the
 * speed banner against exact numbers. Engine.log records sounds and host calls as lines, and the
 * tests count or order-check those lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class RideTests
{
	/// <summary>
	/// Counts only exact matches, so a test can check that a sound played exactly once.
	/// </summary>
	static int Count(string line) { return Engine.log.Count(l => l == line); }

	/// <summary>
	/// Enumerating a Transform yields only its direct children, so deeper wheels would be skipped.
	/// </summary>
	static Rotate1[] Wheels(Moto bike)
	{
		return bike.transform.Cast<Transform>().Select(t => t.GetComponent<Rotate1>()).Where(r => r != null).ToArray();
	}

	[Fact]
	public void HoldingSpeedsUpAndLettingGoSlowsDownSteeringMovesAndTheCameraFollows()
	{
		Moto bike = Play.Ride(6);
		Transform camera = GameObject.Find("Main Camera").transform;
		// The bike-to-camera z distance is taken before moving, so later checks can show the
		// camera keeps the same distance.
		float gap = bike.transform.position.z - camera.position.z;
		Play.Do("down 240 400");
		Play.Do("wait 6");
		// After 6 seconds of holding, the multiplier is 2. After 14 seconds in all it is 5 and
		// speed is at its cap of 28.
		Assert.Equal(2, bike.timesScore);
		Play.Do("wait 8");
		Assert.Equal(5, bike.timesScore);
		Assert.Equal(28f, bike.forwardMoveSpeed);
		Assert.True(bike.weiqiBigRender[0].enabled && !bike.weiqiSmallRender[0].enabled);
		Assert.All(Wheels(bike), w => Assert.Equal(20, w.rotSpeed));
		Assert.Equal(1, Count("sound: gearUp"));
		float z = bike.transform.position.z, score = bike.score;
		Play.Do("wait 0");
		// With multiplier 5, one frame must add at least 5 score per unit of z travelled. The 0.01
		// absorbs float rounding.
		Assert.True(bike.score - score >= (bike.transform.position.z - z) * 5 - 0.01f);
		Assert.Equal(gap, bike.transform.position.z - camera.position.z, 3);

		// Letting go drops the multiplier straight back to 1 and swaps the small render back in.
		Play.Do("up");
		Assert.Equal(1, bike.timesScore);
		Assert.True(bike.weiqiSmallRender[0].enabled && !bike.weiqiBigRender[0].enabled);
		Assert.Equal(1, Count("sound: gearDown"));
		Play.Do("wait 3");
		// Past z 400 the lowest speed tier is 19.6, not the starting speed, which is why 19.6 is
		// expected after slowing.
		Assert.True(bike.transform.position.z > 400);
		Assert.Equal(19.6f, bike.forwardMoveSpeed);
		// Only log entries after gearDown are searched, so gearNormal must follow the slowdown.
		Assert.Contains("sound: gearNormal", Engine.log.Skip(Engine.log.IndexOf("sound: gearDown")));
		Assert.All(Wheels(bike), w => Assert.Equal(10, w.rotSpeed));

		float x = bike.transform.position.x;
		Play.Do("key A 1");
		// One second of A moves x by about -2 and leans z by 1 to 15 degrees. D with tilt -0.1
		// then ends at x+2.1, a shift of about 4.1, and eulerAngles wraps the opposite lean to
		// 345–359.
		Assert.Equal(x - 2, bike.transform.position.x, 1);
		Assert.InRange(bike.transform.eulerAngles.z, 1, 15);
		Play.Do("key D 1");
		Play.Do("tilt -0.1");
		Play.Do("wait 1");
		Assert.Equal(x + 2.1f, bike.transform.position.x, 1);
		Assert.InRange(bike.transform.eulerAngles.z, 345, 359);
	}
}

public class TrafficTests
{
	/// <summary>
	/// Sorting by z lets the caller record pieces in the order they lie along the road.
	/// </summary>
	static GameObject[] Roads { get { return Play.Clones("Road0", "Road1", "Road2", "Road3", "Road4", "Road5").OrderBy(r => r.transform.position.z).ToArray(); } }

	/// <summary>
	/// Position is a struct, so it is copied, changed in z only and assigned back.
	/// </summary>
	static void MoveTo(Moto bike, float z)
	{
		Vector3 p = bike.transform.position;
		p.z = z;
		bike.transform.position = p;
	}

	[Fact]
	public void RoadPiecesArePlacedAheadInTheirSequenceAndRemovedBehind()
	{
		Moto bike = Play.Ride(6);
		Play.Do("down 240 400");
		System.Collections.Generic.List<GameObject> placed = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 1250; i++)
		{
			Play.Do("wait 0");
			// Each frame appends only pieces not seen before, so placed keeps first-seen order
			// even after pieces are destroyed.
			placed.AddRange(Roads.Where(r => !placed.Contains(r)));
		}
		// The first four Road3 pieces sit 144 apart (84, 228, 372, 516). The Road4 pieces follow
		// at 96 and then 48 further.
		Assert.Equal(new[] { 84f, 228f, 372f, 516f, 612f, 660f }, placed.Take(6).Select(r => r.transform.position.z));
		Assert.Equal(new[] { "Road3", "Road3", "Road3", "Road3", "Road4", "Road4" }, placed.Take(6).Select(r => r.name.Substring(0, 5)));
		// A destroyed Unity object compares as false, so this asserts the first piece was removed.
		Assert.False(placed[0]);
		Assert.All(Roads, r => Assert.True(r.transform.position.z >= bike.transform.position.z - 192));
		Assert.True(Roads.Last().transform.position.z > bike.transform.position.z + 52);
	}

	[Fact]
	public void TrafficComesAheadMovesChangesLanesPaysForPassingAndGoesBehind()
	{
		Moto bike = Play.Ride(6);
		Play.Do("wait 0");
		Assert.All(Play.Vehicles, v => Assert.True(v.transform.position.z > bike.transform.position.z + 24));
		GameObject first = Play.Vehicles.OrderBy(v => v.transform.position.z).First();
		float carZ = first.transform.position.z;
		Play.Do("wait 1");
		// One second moves the first car 11.2 in z, the starting traffic speed.
		Assert.Equal(carZ + 11.2f, first.transform.position.z, 1);
		// Frames are stepped until the changeRoadMusic sound is logged, at most 1000. One second
		// later some vehicle must sit off x 0 and ±2.54.
		for (int i = 0; i < 1000 && !Engine.log.Contains("sound: changeRoadMusic"); i++) Play.Do("wait 0");
		Play.Do("wait 1");
		Assert.Contains(Play.Vehicles, v => v.transform.position.x != 0 && System.Math.Abs(v.transform.position.x) != 2.54f);

		float score = 0, z = 0, bonus = 0;
		// Bonus is the score gain minus the distance gain. With multiplier 1 it is zero until a
		// pass pays, and then it must be 50, 60 or 80.
		for (int i = 0; i < 500 && bonus == 0; i++)
		{
			score = bike.score;
			z = bike.transform.position.z;
			Play.Do("wait 0");
			bonus = bike.score - score - (bike.transform.position.z - z);
		}
		Assert.Contains(bonus, new[] { 50f, 60f, 80f });
		Assert.Contains(CarManager.passedCarScoreList, n => n is ShowPassedCarScore);
		Play.Do("wait 5");
		Assert.All(Play.Vehicles, v => Assert.True(v.transform.position.z + 48 >= bike.transform.position.z));

		int near = Play.Vehicles.Count(v => v.transform.position.z > bike.transform.position.z);
		// Jumping to z 8000 must bring more vehicles ahead than before.
		MoveTo(bike, 8000);
		Play.Do("wait 2");
		Assert.True(Play.Vehicles.Count(v => v.transform.position.z > bike.transform.position.z) > near);
	}

	[Fact]
	public void RidingThroughADiamondCollectsIt()
	{
		int diamonds = GameData.diamonds;
		Moto bike = Play.Ride(6);
		Play.Do("wait 2");
		GameObject diamond = Play.Clones("Diamond").First();
		// Puts the bike 3 behind and 0.1 below the diamond so the half second carries it through.
		bike.transform.position = diamond.transform.position + new Vector3(0, -0.1f, -3);
		Play.Do("wait 0.5");
		Assert.False(diamond.renderer.enabled);
		// All hidden diamonds are counted, since others may have been collected on the way.
		Assert.Equal(diamonds + Play.Clones("Diamond").Count(d => !d.renderer.enabled), GameData.diamonds);
		Assert.Equal(GameData.diamonds, PreviewLabs.PlayerPrefs.GetInt("diamonds"));
		Assert.Contains("sound: getDiamondsMusic", Engine.log);
		Assert.Contains(CarManager.passedCarScoreList, n => n is ShowGetDiamonds);
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);
	}

	[Fact]
	public void SpeedTiersPastEachDistanceRaiseBikeAndTrafficWithARisingBanner()
	{
		Moto bike = Play.Ride(6);
		Play.Do("wait 2");
		Assert.DoesNotContain(Engine.draws, d => d.Key == "SpeedUpTexture");
		MoveTo(bike, 401);
		Play.Do("wait 0.1");
		Assert.Equal(19.6f, bike.forwardMoveSpeed);
		Assert.Equal(14f, CarManager.carSpeed);
		float y = Play.Drawn("SpeedUpTexture").y;
		Play.Do("wait 1");
		Assert.True(Play.Drawn("SpeedUpTexture").y < y - 40);
		Play.Do("wait 5");
		Assert.DoesNotContain(Engine.draws, d => d.Key == "SpeedUpTexture");
		// Each row is distance, bike speed, car speed. Bike speed steps by 2.8 per tier, from 19.6
		// up to 28.
		float[][] tiers = { new[] { 1001, 22.4f, 16.8f }, new[] { 3201, 25.2f, 19.6f }, new[] { 12801, 28f, 22.4f } };
		foreach (float[] tier in tiers)
		{
			MoveTo(bike, tier[0]);
			Play.Do("wait 0.1");
			Assert.Equal(tier[1], bike.forwardMoveSpeed);
			Assert.Equal(tier[2], CarManager.carSpeed);
		}
		Assert.Contains(Engine.draws, d => d.Key == "SpeedUpTexture");
	}
}
