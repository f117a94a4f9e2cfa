/*
 * Tests ordinary enemies: kill scoring and drops, the counters that switch drops to bonuses and
 * big coins, enemy03's tracking and dive, and the damage ladder that ends in game over. The
 * constructor starts a run and waits 120 frames so the field is moving. After that, enemies and
 * bullets are placed directly rather than waiting for waves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	readonly Controller controller;
	readonly PlayerControl player;

	public EnemyTests()
	{
		StartRun();
		controller = Find("Controller").GetComponent<Controller>();
		player = Find("Player").GetComponent<PlayerControl>();
		Survive(120);
	}

	static GameObject Spawn(GameObject prefab, Vector3 at) => (GameObject)Object.Instantiate(prefab, at, Quaternion.Euler(0, 180, 0));

	/// <summary>An enemy01 spawned on a shot: it dies on the next frames.</summary>
	void Kill()
	{
		var enemy = Spawn(controller.enemy01, new Vector3(5, 12, -1.2f));
		Spawn(player.bullet, enemy.transform.position);
		Survive(3);
		// Kill asserts the enemy is gone, so every caller can count on exactly one kill per call.
		Assert.False(enemy);
	}

	[Fact]
	public void WavesComeAndAShotKillsForPointsAndADrop()
	{
		Survive(300);
		Assert.Contains(Engine.Live(), g => g.name == "enemy01" || g.name == "enemy02");
		var score = Controller.score;
		Kill();
		Assert.InRange(Controller.score - score, 200, 240);
		Assert.Single(All("explosion"));
		Assert.Single(All("money02"));
		Assert.Contains("explosion", Play.Screen());
	}

	[Fact]
	public void DropsTurnToABonusAfterThreeKillsAndABigCoinAfterFiveSmallOnes()
	{
		// Two kills alone must not produce a bonus, so the third kill is the earliest one that
		// can.
		Kill();
		Kill();
		Assert.Empty(All("bonus"));
		int bonuses = 0, bigCoins = 0;
		for (int i = 0; i < 40; i++)
		{
			// The counters are read before each kill. A bonus resets enemyBonusNum to 0 and needs
			// at least 2 kills counted before it. A big coin resets enemyCoinNum and needs at
			// least 5 small coins counted. Because of the else, a kill that yields a bonus is not
			// also checked as a coin.
			int before = Controller.enemyBonusNum, coins = Controller.enemyCoinNum;
			Kill();
			if (Controller.enemyBonusNum == 0) { Assert.True(before >= 2); bonuses++; }
			else if (Controller.enemyCoinNum == 0) { Assert.True(coins >= 5); bigCoins++; }
		}
		Assert.True(bonuses > 0 && bigCoins > 0);
	}

	[Fact]
	public void Enemy03TracksThePlayerThenDives()
	{
		var tuna = Spawn(controller.enemy03, new Vector3(2, 16.4f, -1.2f));
		Survive(60);
		// After 60 frames, enemy03 has lined up near x 5 without diving yet. The next 60 frames
		// bring the dive sound and a drop of more than one unit.
		Assert.InRange(tuna.transform.position.x, 4.9f, 5.1f);
		Assert.DoesNotContain("enemy03_dive", Sounds());
		var y = tuna.transform.position.y;
		Survive(60);
		Assert.Contains("enemy03_dive", Sounds());
		Assert.True(tuna.transform.position.y < y - 1);
	}

	[Fact]
	public void EachTouchCostsAStepUntilTheRunEnds()
	{
		PlayerControl.playerState = PlayerState.HEADPHONE;
		PlayerControl.weaponLevel = 2;
		PlayerControl.specialWeaponType = WeaponState.ROCKET;
		// Each touch costs one step. The first removes the rocket but keeps the headphone and
		// level 2. The second removes the headphone, leaving power-up at level 2. The third drops
		// to normal at level 0. A second touch straight after each one must not cost another step.
		var steps = new (PlayerState, WeaponState, int)[] {
			(PlayerState.HEADPHONE, WeaponState.NONE, 2), (PlayerState.POWERUP, WeaponState.NONE, 2), (PlayerState.NORMAL, WeaponState.NONE, 0) };
		foreach (var (state, weapon, level) in steps)
		{
			Spawn(controller.enemy01, Find("Player").transform.position);
			Do("wait 2");
			Assert.Equal((state, weapon, level), (PlayerControl.playerState, PlayerControl.specialWeaponType, PlayerControl.weaponLevel));
			Assert.True(PlayerControl.enemyHit);
			Assert.Contains("injured", Sounds());
			Spawn(controller.enemy01, Find("Player").transform.position + new Vector3(0, 0.5f, 0));
			Do("wait 2");
			Assert.Equal(state, PlayerControl.playerState);
			Survive(60);
			// enemyHit is cleared here so that the next enemy's touch counts as a new hit.
			PlayerControl.enemyHit = false;
		}
		Assert.False(Controller.gameOver);
		// With no steps left, one boss bullet ends the run, and the bullet itself is destroyed.
		var shot = Spawn(controller.miku.GetComponent<MikuScript>().mikuBullet, Find("Player").transform.position);
		Do("wait 2");
		Assert.True(Controller.gameOver);
		Assert.False(shot);
		Assert.Contains("enemy_dead", Sounds());
	}

	[Fact]
	public void SuperModeKillsEnemiesOnTouch()
	{
		// With superMan set, a touching enemy02 dies and the player keeps the normal state with no
		// game over.
		PlayerControl.superMan = true;
		var enemy = Spawn(controller.enemy02, Find("Player").transform.position);
		Do("wait 3");
		Assert.False(enemy);
		Assert.False(Controller.gameOver);
		Assert.Equal(PlayerState.NORMAL, PlayerControl.playerState);
	}
}
