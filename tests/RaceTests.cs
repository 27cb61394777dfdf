/*
 * Drives a race scene through GameTest's Race helper and scripted steps (frames, clicks, tilt,
 * hits). It checks speed and steering, damage and pickups, where traffic is placed and how it
 * behaves, road recycling and power-up immunity, reading script fields, transforms, UI texts and
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest {
	[Fact]
	public void RidingFollowsTheButtonsAndTheTilt() {
		Race();
		Do("frames 1");
		ControlGame control = Script<ControlGame>("!control");
		Assert.Equal(-0.3f, Find("Pickup").transform.localPosition.z);
		// The speed label is viteza times 59, rounded, plus " km/h".
		Assert.Equal(Mathf.RoundToInt(control.viteza * 59) + " km/h", Text("speedValue").text);
		Do("click ControlGame OnAcc", "frames 60");
		float fast = control.viteza;
		Assert.True(fast > 0.5f);
		// The frana alpha is 50 / viteza / 255 and the engine pitch is viteza / 1.5.
		Assert.Equal(50 / fast / 255, Image("frana").color.a, 4);
		Assert.Equal(fast / 1.5f, Script<AudioSource>("!control").pitch, 4);
		Do("click ControlGame OnBrk", "frames 30");
		Assert.True(control.viteza < fast);
		float z = Find("moto").transform.position.z;
		float x = Find("bike").transform.position.x;
		Do("tilt 0.5", "frames 1");
		// With tilt 0.5, one frame moves the moto forward by viteza and the bike sideways by tilt
		// * viteza * 0.35; with viteza 0.8 that is 0.14.
		Assert.Equal(z + control.viteza, Find("moto").transform.position.z, 3);
		Assert.Equal(x + 0.5f * control.viteza * 0.35f, Find("bike").transform.position.x, 3);
		// After 600 frames of full tilt, the bike's local x must rest at exactly 170.
		Do("click ControlGame OnAcc", "tilt 1", "frames 600");
		Assert.Equal(170, Find("bike").transform.localPosition.x);
		Do("key Escape", "frames 1");
		Assert.Equal(0, Script<AudioSource>("!control").pitch);
	}

	[Fact]
	public void TrailerPrefOutsideOneToFourStopsTheRaceStart() {
		Start("click controlTerms OnAgree", "click Buttons OnPlay");
		// A remorca value of 5 lies outside 1 to 4, so ControlGame.Start throws
		// IndexOutOfRangeException, and the output records it.
		PlayerPrefs.SetInt("remorca", 5);
		Do("click controlLevels OnLevel 1");
		Assert.Contains("ControlGame.Start: IndexOutOfRangeException", output.ToString());
	}

	[Fact]
	public void HitsCostHealthPickupsPayAndTheLastCrashEndsTheRace() {
		Race();
		Do("frames 1");
		float speed = Script<ControlGame>("!control").viteza;
		MotoScript rider = Script<MotoScript>("bike");
		Do("hit bike GTR");
		// A GTR hit costs viteza * 30 health and stores the name of what was hit; with viteza 0.6,
		// health goes from 100 to 82.
		Assert.Equal(100 - speed * 30, rider.health, 3);
		Assert.Equal("GTR", PlayerPrefs.GetString("crash"));
		// A cone costs a flat 10 health, and the dollar pickup adds 100 to the stored cash, taking
		// it from 10000 to 10100.
		Do("hit bike trafficCone", "hit bike DollarCollect", "frames 1");
		Assert.Equal("" + Mathf.RoundToInt(100 - speed * 30 - 10), Text("HealthValue").text);
		Assert.Equal("trafficCone", PlayerPrefs.GetString("crash"));
		Assert.Equal(Text("Distance").text, "Distance: " + PlayerPrefs.GetString("roadLength"));
		Assert.Equal("+100", Text("DollarValue").text);
		Assert.Contains("cash\tint\t10100", File.ReadAllText(PlayerPrefs.path));
		// Nine more cones at 10 each use up the remaining health, so the game over panel appears.
		for (int hit = 0; hit < 9; hit++)
			Do("hit bike trafficCone");
		Do("frames 1");
		Assert.True(Image("GameOverPanel").enabled);
		// After 85 frames the scene is still game1 with the pitch at 0; gameOver has loaded once
		// 10 more frames have run.
		Do("frames 85");
		Assert.Equal(0, Script<AudioSource>("!control").pitch);
		Assert.Equal("game1", Application.loadedLevelName);
		Do("frames 10");
		Assert.Equal("gameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TrafficIsPutAheadInALaneKeepsApartAndBlinksWhenHit() {
		Race();
		Transform moto = Find("moto").transform;
		// Every car spawns 120 to 169 units ahead in one of four lanes; lanes past x 14 get
		// directie 1 and yaw 0, the others -1 and yaw 180.
		foreach (traficControl car in Host.objects.Select(g => g.GetComponent<traficControl>()).Where(c => c != null)) {
			Assert.InRange(car.transform.position.z - moto.position.z, 120, 169);
			Assert.Contains(car.transform.position.x, new float[] { 5, 13, 21, 28 });
			Assert.Equal(car.transform.position.x > 14 ? 1 : -1, car.directie);
			Assert.Equal(car.transform.position.x > 14 ? 0 : 180, car.transform.localEulerAngles.y);
		}
		traficControl gtr = Script<traficControl>("GTR");
		traficControl hummer = Script<traficControl>("hummer");
		// Within one frame, a car left 100 units behind the moto is moved back ahead of it.
		gtr.transform.position = new Vector3(13, 0, moto.position.z - 100);
		Do("frames 1");
		Assert.InRange(gtr.transform.position.z - moto.position.z, 119, 171);
		gtr.transform.position = new Vector3(13, 0, moto.position.z - 1);
		hummer.transform.position = new Vector3(13, 0, moto.position.z + 5);
		hummer.viteza = gtr.viteza = 0.5f;
		// GTR inside the hummer's trigger slows from 0.5 to 0.49, while the hummer keeps 0.5.
		Do("hit GTR hummerTrigger", "hit bike hummer");
		Assert.Equal(0.49f, gtr.viteza, 4);
		Assert.Equal(0.5f, hummer.viteza, 4);
		// Hitting the bike drops GTR to 0.01 and hides its renderer, which is back on three frames
		// later and stays on 60 frames after that.
		Do("hit bike GTR", "frames 2");
		Assert.Equal(0.01f, gtr.viteza);
		Assert.False(gtr.GetComponent<Renderer>().enabled);
		Do("frames 3");
		Assert.True(gtr.GetComponent<Renderer>().enabled);
		Do("frames 60");
		Assert.True(gtr.GetComponent<Renderer>().enabled);
		Do("frames 1000");
		Assert.Equal(2, gtr.trafficDensity);
	}

	[Fact]
	public void RoadSegmentJumpsAheadOncePassedAndPickupsSpin() {
		Race();
		// With the moto at z 150, road0 jumps ahead to 300 while road1 stays at 100, and the star
		// turns one degree on x and y each frame.
		Find("moto").transform.position = new Vector3(0, 0, 150);
		Do("frames 1");
		Assert.Equal(300, Find("road0").transform.position.z);
		Assert.Equal(100, Find("road1").transform.position.z);
		Assert.Equal(new Vector3(1, 1, 0), Find("StarCollect").transform.localEulerAngles);
	}

	[Fact]
	public void StarAndSphereMakeTheRiderImmuneForFiveSeconds() {
		Race();
		MotoScript rider = Script<MotoScript>("bike");
		Renderer gtr = Find("GTR").GetComponent<Renderer>();
		// Each power-up makes a GTR hit cost no health and keeps the car from blinking; its
		// counter reads 4 after one frame and 0 after 150 more, when hits hurt again.
		foreach (string power in new[] { "Star", "Sphere" }) {
			float health = rider.health;
			Do("hit bike " + power + "Collect", "frames 1", "hit bike GTR", "frames 1");
			Assert.Equal(health, rider.health);
			Assert.True(gtr.enabled);
			Assert.Equal("4", Text(power + "TimeValue").text);
			Do("frames 150", "hit bike GTR", "frames 1");
			Assert.True(rider.health < health);
			Assert.False(gtr.enabled);
			Assert.Equal("0", Text(power + "TimeValue").text);
			Do("frames 70");
		}
	}
}
