/*
 * Tests the basic flight loop. Background tiles scroll and stay within a band, and each
 * hundred-metre marker raises the speed cap and the blocking level. Tilt steers within the field
 * and flips the player mesh, firing spends energy according to weapon level, and block01 and
 * block02 clouds hold the player. Near gives a tolerant float comparison for tile positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
	public FlightTests() => StartRun();

	static GameObject Player => Find("Player");

	[Fact]
	public void TheFieldScrollsScoresAndMarksEachHundredMetres()
	{
		Survive(60);
		var tiles = All("BG").Select(b => b.transform.position.y).ToArray();
		// The three tiles start 10 units apart and sit about one unit lower after 60 frames. So
		// -2, 8 and 18 become roughly -3, 7 and 17, within a tolerance of 1.
		Assert.Equal(new[] { -2f, 8f, 18f }.Select(y => y - 1).ToArray(), tiles, new Near(1));
		Survive(900);
		var marker = All("distanceText").Single();
		Assert.Equal("100m", marker.GetComponent<TextMesh>().text);
		Assert.Equal(8, Controller.BG_speed_max);
		// Every tile stays between -12 and 18, so tiles are reused rather than scrolling off for
		// good.
		Assert.All(All("BG"), b => Assert.InRange(b.transform.position.y, -12, 18));
		Assert.True(Controller.score >= 2000);
		var y = marker.transform.position.y;
		Survive(10);
		Assert.True(marker.transform.position.y < y);
		Assert.Equal(1, Controller.blockingLevel);
		// Polls up to 20 times, 30 frames each, for a cloud; the first one must appear above y 15.
		for (int i = 0; i < 20 && !Engine.Live().Any(g => g.tag == "Cloud"); i++) Survive(30);
		Assert.Contains(Engine.Live(), g => g.tag == "Cloud" && g.transform.position.y > 15);
	}

	[Fact]
	public void SpeedCapRisesByOneEachMarkerUpToTen()
	{
		var controller = Find("Controller").GetComponent<Controller>();
		// Starting from 9, two markers only reach 10, since the cap stops there. In super mode the
		// same call raises it to 11.
		Controller.BG_speed_max = 9;
		controller.SpeedLevel();
		controller.SpeedLevel();
		Assert.Equal(10, Controller.BG_speed_max);
		PlayerControl.superMan = true;
		controller.SpeedLevel();
		Assert.Equal(11, Controller.BG_speed_max);
	}

	[Fact]
	public void TiltSteersWithinTheFieldAndTurnsTheMesh()
	{
		var mesh = Find("Player_mesh");
		Do("tilt -0.5", "wait 60");
		// Tilting left holds the player at about x 0 (to one decimal, but not below -0.3) and
		// mirrors the mesh to scale -1. Tilting right flips it back, changes the texture frame,
		// and stops the player between 10 and 10.3.
		Assert.Equal(0, Player.transform.position.x, 1);
		Assert.True(Player.transform.position.x > -0.3f);
		Assert.Equal(-1, mesh.transform.localScale.x);
		var frame = mesh.renderer.material.mainTexture.name;
		Do("tilt 0.5", "wait 3");
		Assert.Equal(1, mesh.transform.localScale.x);
		Assert.NotEqual(frame, mesh.renderer.material.mainTexture.name);
		Do("wait 60");
		Assert.InRange(Player.transform.position.x, 10, 10.3f);
	}

	[Fact]
	public void ShotsFollowTheWeaponLevelAndCostEnergy()
	{
		Do("key a 1");
		Assert.Single(All("bullet"));
		Assert.Equal(50, Controller.energy);
		// The first press fires one bullet, level 1 fires 2, and levels 2 and 3 fire 3, with
		// exactly one bullet02 among them. Energy goes from 50 to 20 over the three presses, so
		// each press costs 10.
		int[] shots = { 2, 3, 3 };
		for (int level = 1; level <= 3; level++)
		{
			PlayerControl.weaponLevel = level;
			var before = All("bullet").Length + All("bullet02").Length;
			Do("wait 1", "key a 1");
			Assert.Equal(shots[level - 1], All("bullet").Length + All("bullet02").Length - before);
		}
		Assert.Single(All("bullet02"));
		Assert.Equal(20, Controller.energy);
		// At 5 energy a tap still plays the shot sound but leaves energy at 5. At 0 energy nothing
		// fires and no sound plays, and within 120 frames every bullet has left.
		Controller.energy = 5;
		Do("wait 1", "tap 320 300");
		Assert.Equal(5, Controller.energy);
		Assert.Contains("bullet", Sounds());
		Controller.energy = 0;
		var count = All("bullet").Length;
		Do("wait 1", "key a 1");
		Assert.Equal(count, All("bullet").Length);
		Assert.DoesNotContain("bullet", Sounds());
		Survive(120);
		Assert.Empty(All("bullet"));
	}

	[Fact]
	public void ACloudHoldsThePlayerUntilItIsShot()
	{
		Survive(240);
		var controller = Find("Controller").GetComponent<Controller>();
		var p = Player.transform.position;
		// Placing the cloud 0.8 above the player makes them touch within two frames.
		var cloud = (GameObject)Object.Instantiate(controller.block01, p + new Vector3(0, 0.8f, 0), Quaternion.Euler(0, 180, 0));
		Do("wait 2");
		Assert.True(PlayerControl.hit);
		Assert.Contains("hit", Sounds());
		Do("wait 60");
		// While held, the scroll speed drops to about 1, the player sinks more than half a unit,
		// and the face offset moves to 0.5. A shot then removes the cloud, clears the hit and
		// gives at least 100 points.
		Assert.InRange(controller.BG_speed, 1, 1.01f);
		Assert.True(Player.transform.position.y < p.y - 0.5f);
		Assert.Equal(new Vector2(0, 0.5f), Find("Player_face").renderer.material.offsets["_MainTex"]);
		var score = Controller.score;
		Do("key a 1", "wait 10");
		Assert.False(cloud);
		Assert.False(PlayerControl.hit);
		Assert.Single(All("cloudFX"));
		Assert.True(Controller.score >= score + 100);
	}

	[Fact]
	public void LeavingACloudClearsTheHitAndBlock02Drifts()
	{
		var controller = Find("Controller").GetComponent<Controller>();
		var cloud = (GameObject)Object.Instantiate(controller.block02, Player.transform.position, Quaternion.Euler(0, 180, 0));
		Do("wait 2");
		Assert.True(PlayerControl.hit);
		var x = cloud.transform.position.x;
		Do("tilt 1", "wait 30");
		Assert.False(PlayerControl.hit);
		Assert.NotEqual(x, cloud.transform.position.x);
		Do("tilt 0", "wait 60");
		// block02 keeps drifting after the player leaves, but stays within 2.2 units of where it
		// was.
		Assert.InRange(cloud.transform.position.x, x - 2.2f, x + 2.2f);
	}
}

class Near : System.Collections.Generic.IEqualityComparer<float>
{
	readonly float tolerance;
	public Near(float tolerance) => this.tolerance = tolerance;
	public bool Equals(float a, float b) => System.Math.Abs(a - b) <= tolerance;
	/// <summary>
	/// A constant hash puts every value in one bucket, so this comparer only suits the pairwise
	/// Equals used in the tile sequence check.
	/// </summary>
	public int GetHashCode(float f) => 0;
}
