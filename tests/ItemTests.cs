/*
 * Each item test stocks one item, rides beside the lanes behind a seeded vehicle, taps that item's
 * button and follows its effect. It then taps again with none left to get the empty-stock message.
 * The buttons are told apart by drawing order: 0 grenade, 1 particle bomb, 2 wheel time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ItemTests
{
	[Fact]
	public void AGrenadeThrownOnAVehicleBlowsUpTrafficNearItOnce()
	{
		GameData.saveGrenade(1);
		Play.Ride(6);
		Play.Do("wait 1");
		GameObject vehicle = Play.BehindNextVehicle(21.8f);
		Play.Tap("propsButtonBgTexture", 0);
		Play.Do("wait 0");
		Assert.Equal(0, PlayerPrefs.GetInt("grenade"));
		Assert.Single(Play.Clones("Grenade"));
		Play.Do("wait 1.5");
		// A destroyed object converts to false, so this passes once the vehicle has been
		// destroyed.
		Assert.False(vehicle);
		Assert.Empty(Play.Clones("Grenade"));
		Assert.Single(Play.Clones("Explosion"));
		Assert.Equal(1, Engine.log.Count(l => l == "sound: baoZhaMusic"));
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);

		Play.Tap("propsButtonBgTexture", 0);
		Assert.Contains(GameData.grenadeZero, Engine.texts);
		Assert.Empty(Play.Clones("Grenade"));
	}

	[Fact]
	public void AParticleBombPushesTheVehicleAheadOffTheRoad()
	{
		GameData.saveParticleBomb(1);
		Play.Ride(6);
		Play.Do("wait 1");
		GameObject vehicle = Play.BehindNextVehicle(15);
		Play.Tap("propsButtonBgTexture", 1);
		Assert.Contains("sound: liZiPaoMusic", Engine.log);
		Assert.Equal(0, PlayerPrefs.GetInt("particleBomb"));
		Play.Do("wait 1");
		Assert.Equal(400f, vehicle.transform.position.x);
		Assert.Empty(Play.Clones("ParticleBomb"));
		Assert.Single(Play.Clones("Explosion"));
		Assert.Contains("sound: baoZhaMusic", Engine.log);
		Assert.Equal(GAMESTATE.GamePlay, GameData.gameState);

		Play.Tap("propsButtonBgTexture", 1);
		Assert.Contains(GameData.liZiPaoZero, Engine.texts);
		Assert.Empty(Play.Clones("ParticleBomb"));
	}

	[Fact]
	public void WheelTimeStopsTrafficForTenSecondsWithAThreeSecondEffect()
	{
		GameData.saveWheelTime(1);
		Moto bike = Play.Ride(6);
		Play.Do("wait 1");
		Play.Tap("propsButtonBgTexture", 2);
		Assert.Contains("sound: shiGuangZhiLunMusic", Engine.log);
		Assert.Equal(0, PlayerPrefs.GetInt("wheelTime"));
		GameObject effect = Play.Clones("WheelTime").Single();
		// The effect appears 10 ahead of the bike along z, checked to whole units.
		Assert.Equal(bike.transform.position.z + 10, effect.transform.position.z, 0);
		System.Collections.Generic.Dictionary<GameObject, float> stopped = Play.Vehicles.ToDictionary(v => v, v => v.transform.position.z);
		// The effect must still exist 2.8 seconds after the tap and be gone by 3.2; traffic still
		// held at 9.8 seconds must be moving again by 10.2.
		Play.Do("wait 2.8");
		Assert.True(effect);
		Play.Do("wait 0.4");
		Assert.False(effect);
		Play.Do("wait 6.6");
		// Vehicles destroyed in the meantime convert to false and are dropped.
		GameObject[] left = stopped.Keys.Where(v => v).ToArray();
		Assert.NotEmpty(left);
		Assert.All(left, v => Assert.Equal(stopped[v], v.transform.position.z));
		Play.Do("wait 0.4");
		Assert.All(left, v => Assert.True(v.transform.position.z > stopped[v]));

		Play.Tap("propsButtonBgTexture", 2);
		Assert.Contains(GameData.shiGuanZhiLunZero, Engine.texts);
		Assert.Empty(Play.Clones("WheelTime"));
	}
}
