/*
 * Tests the boss fight from start to finish. A helper calls the controller's generator seven
 * times, so the boss can only appear on the seventh call. Each test then advances frames and
 * checks the boss's movement bounds, its hit feedback, the scoring, the rewards on death and the
 * harder settings that follow. Every test starts its own run in the constructor, so the static
 * Controller and MikuScript values it checks are the ones that run produced.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	readonly Controller controller;

	public BossTests()
	{
		StartRun();
		controller = Find("Controller").GetComponent<Controller>();
	}

	/// <summary>
	/// Six calls must leave no boss, which proves the seventh call spawns it. Calling this again
	/// after a defeat only works if the count has started over.
	/// </summary>
	GameObject Boss()
	{
		for (int i = 0; i < 6; i++) controller.MikuGen();
		Assert.Null(Find("miku"));
		controller.MikuGen();
		return Find("miku");
	}

	/// <summary>
	/// Spawning the projectile right on the target, turned 180 degrees like every spawned object
	/// here, makes the hit land within a few frames.
	/// </summary>
	static void Shoot(GameObject prefab, GameObject at) => Object.Instantiate(prefab, at.transform.position, Quaternion.Euler(0, 180, 0));

	[Fact]
	public void TheSeventhMarkerBringsTheBossAndPullsThePlayerDown()
	{
		Survive(120);
		Assert.True(Find("Player").transform.position.y > 6.5f);
		Assert.NotNull(Boss());
		Assert.Equal(4, Controller.playerHeight);
		Assert.False(Controller.mikuGen);
		Survive(180);
		Assert.InRange(Find("Player").transform.position.y, 3.5f, 4.2f);
	}

	[Fact]
	public void BurstMovesReachEachPoint()
	{
		var boss = Boss();
		var k = boss.GetComponent<MikuScript>();
		int stops = 0;
		for (int i = 0; i < 3600; i++)
		{
			Survive(1);
			var p = boss.transform.position;
			Assert.InRange(p.x, 1, 9.5f);
			Assert.InRange(p.y, 8, 17);
			// A frame counts as a stop when the boss is at or just above one of its x points by up
			// to half a unit, and likewise for a y point. For example, x 5.3 against a point at 5
			// counts, but 4.9 does not.
			if (k.xPosition.Any(x => p.x - x >= -0.001f && p.x - x <= 0.501f) && k.yPosition.Any(y => p.y - y >= -0.001f && p.y - y <= 0.501f)) stops++;
		}
		Assert.True(stops > 30);
	}

	[Fact]
	public void HitsFlashTheBossUntilItExplodesPaysAndGoes()
	{
		var boss = Boss();
		var eyes = boss.transform.Find("miku_eyes").gameObject;
		var player = Find("Player").GetComponent<PlayerControl>();
		Survive(60);
		var score = Controller.score;
		Shoot(player.bullet, boss);
		Survive(3);
		// The 40-point slack allows for score gained from other sources during those three frames.
		Assert.InRange(Controller.score - score, 200, 240);
		Assert.True(MikuEyes.hit);
		Assert.Equal(new Vector2(0, 0.645f), eyes.renderer.material.offsets["_MainTex"]);
		Assert.True(boss.renderer.material.floats["_Shining"] > 0);
		Assert.Contains("miku_hit", Sounds());
		score = Controller.score;
		Shoot(player.rocketAttack.GetComponent<RocketAttack>().rocketBullet, boss);
		Survive(3);
		Assert.InRange(Controller.score - score, 500, 540);
		int shots = 2;
		for (; !MikuScript.dead && shots < 200; shots++)
		{
			Shoot(player.bullet, boss);
			Survive(4);
		}
		// The counter starts at 2 to include the bullet and the rocket already fired, so the loop
		// ends with shots at 39.
		Assert.Equal(40, shots + 1);
		Survive(60);
		Assert.True(All("explosion").Length > 1);
		Assert.NotEmpty(All("money02"));
		score = Controller.score;
		// Waits up to 400 frames for the boss to be destroyed; a destroyed Unity object compares
		// as false.
		for (int i = 0; i < 400 && boss; i++) Survive(1);
		Assert.False(boss);
		Assert.True(Controller.score - score >= 10000);
		Assert.Contains(All("bonusText"), t => t.GetComponent<TextMesh>().text == "+10000");
		Assert.True(Controller.mikuGen);
		// The defeat turns the generator back on, raises the player height to 7 and the blocking
		// level to 5, and the next boss comes at level 2 with bullet speed 8.
		Assert.Equal(7, Controller.playerHeight);
		Assert.Equal(5, Controller.blockingLevel);
		Boss();
		Survive(1);
		Assert.Equal(2, MikuScript.level);
		Assert.Equal(8, MikuScript.bulletSpeed);
	}
}
