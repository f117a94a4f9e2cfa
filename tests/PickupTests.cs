/*
 * Tests coins, money drops, bonuses and the magnet. The constructor starts a run and waits 120
 * frames. Spawn places a prefab at the player's position plus an offset, so it is collected within
 * a frame or two. Take forces a bonus's type, optionally bounces it, moves it onto the player and
 * returns the newest bonus text. Prefabs are taken from the controller, item generator and enemy
 * components, so the tests use the objects the game itself spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
	readonly Controller controller;
	readonly GameObject player;

	public PickupTests()
	{
		StartRun();
		controller = Find("Controller").GetComponent<Controller>();
		player = Find("Player");
		Survive(120);
	}

	GameObject Coin => Find("Controller").GetComponent<ItemGenerator>().coin;

	GameObject Spawn(GameObject prefab, Vector3 offset = default) =>
		(GameObject)Object.Instantiate(prefab, player.transform.position + offset, Quaternion.Euler(0, 180, 0));

	[Fact]
	public void TrailsOfCoinsGiveEnergyPointsAndRewards()
	{
		Survive(400);
		var coins = All("coin");
		Assert.InRange(coins.Length, 1, 9);
		// Generated coin trails stay between x 1.5 and 9, and coinNumMax, their length, is 5 to 9.
		Assert.All(coins, c => Assert.InRange(c.transform.position.x, 1.5f, 9));
		Assert.InRange(ItemGenerator.coinNumMax, 5, 9);
		// The shine value changes every frame but stays between 0 and 0.2.
		var glow = coins[0].renderer.material.floats["_Shining"];
		Survive(1);
		Assert.NotEqual(glow, coins[0].renderer.material.floats["_Shining"]);
		Assert.All(coins, c => Assert.InRange(c.renderer.material.floats["_Shining"], 0, 0.2f));
		Controller.energy = 45;
		var score = Controller.score;
		Controller.coin = 0;
		Spawn(Coin);
		Survive(2);
		// A coin adds 10 energy (45 becomes 55) and about 100 points. Energy is capped at 60, so
		// 58 only reaches 60.
		Assert.Equal(55, Controller.energy);
		Assert.InRange(Controller.score - score, 100, 140);
		Assert.Contains("coin", Sounds());
		Assert.Single(All("coinFX"));
		Assert.Single(All("playerFX01"));
		Controller.energy = 58;
		Spawn(Coin);
		Survive(2);
		Assert.Equal(60, Controller.energy);
		string[] rewards = { "money", "money", "specialWeapon" };
		Controller.coinLine = 0;
		foreach (var reward in rewards)
		{
			// Setting coin one below the trail length makes the next coin complete a trail.
			// Completed trails reward money, money, then a special weapon, after which coinLine
			// wraps back to 0.
			Controller.coin = ItemGenerator.coinNumMax - 1;
			Spawn(Coin, new Vector3(0, -0.2f, 0));
			Survive(2);
			Assert.NotNull(Find(reward));
			Object.Destroy(Find(reward));
			Survive(1);
		}
		Assert.Equal(0, Controller.coinLine);
	}

	[Fact]
	public void MoneyAndDroppedCoinsAddToTheCoins()
	{
		var score = Controller.score;
		// Money adds 1 and about 200 points. money03 touching the player adds 5 more. A money02
		// three units away first rises above the player and later falls below it.
		Spawn(Coin.GetComponent<Coin_Move>().money);
		Survive(2);
		Assert.Equal(1, Controller.money);
		Assert.InRange(Controller.score - score, 200, 240);
		Assert.Contains("money", Sounds());
		var drops = controller.enemy01.GetComponent<Enemy01_Move>();
		var away = Spawn(drops.money02, new Vector3(3, 0, 0));
		var big = Spawn(drops.money03, new Vector3(0, -2, 0));
		Survive(20);
		Assert.False(big);
		Assert.Equal(6, Controller.money);
		Assert.True(away.transform.position.y > player.transform.position.y + 3);
		Survive(60);
		Assert.True(away.transform.position.y < player.transform.position.y);
	}

	GameObject Bonus => controller.enemy01.GetComponent<Enemy01_Move>().bonus;

	/// <summary>A bonus from the enemies' prefab, of the given type once its Start has run, bounced once
	/// off the left edge and taken by the player.</summary>
	string Take(BonusType type, bool bounce = true)
	{
		var bonus = Spawn(Bonus, new Vector3(0, 3, 0));
		Survive(1);
		bonus.GetComponent<Bonus_Move>().bonusType = type;
		if (bounce) bonus.transform.position = new Vector3(-0.1f, 12, 0);
		Survive(1);
		bonus.transform.position = player.transform.position;
		Survive(2);
		Assert.False(bonus);
		return All("bonusText").Last().GetComponent<TextMesh>().text;
	}

	[Fact]
	public void ABonusBouncesInTheFieldAndGoesAfterItsEleventhBounce()
	{
		// Turning off the player collider stops the catch, so the bonus must stay inside the field
		// and disappear within 300 to 2000 frames.
		player.collider.enabled = false;
		var bonus = Spawn(Bonus, new Vector3(0, 3, 0));
		int frames = 0;
		for (; bonus && frames < 3000; frames++)
		{
			Survive(1);
			Assert.InRange(bonus.transform.position.x, -0.2f, 10.2f);
			Assert.InRange(bonus.transform.position.y, -0.2f, 15.2f);
		}
		Assert.InRange(frames, 300, 2000);
	}

	[Fact]
	public void BonusesAddPointsTextVoiceAndTheirEffect()
	{
		var score = Controller.score;
		// The first DOUBLE_BULLET levels up for 1000 points. Once weapon level 3 is reached,
		// another one pays +50000 instead.
		Assert.Equal("Level Up!", Take(BonusType.DOUBLE_BULLET));
		Assert.InRange(Controller.score - score, 1000, 1040);
		Assert.Contains("voice_level_up", Sounds());
		Assert.Equal((PlayerState.POWERUP, 1), (PlayerControl.playerState, PlayerControl.weaponLevel));
		Take(BonusType.DOUBLE_BULLET);
		Take(BonusType.DOUBLE_BULLET);
		Assert.Equal("+50000", Take(BonusType.DOUBLE_BULLET));
		Assert.Equal(3, PlayerControl.weaponLevel);
		// A BOMB adds one bomb until there are 8, then pays +3000 without adding.
		Assert.Equal("Bomb!", Take(BonusType.BOMB));
		Assert.Equal(2, Controller.bombNum);
		Controller.bombNum = 8;
		Assert.Equal("+3000", Take(BonusType.BOMB));
		Assert.Equal(8, Controller.bombNum);
		Assert.Equal("Invisible!", Take(BonusType.INVISIBLE));
		// While invisible the cloud does not hit the player and the mesh opacity is below 1. A
		// second INVISIBLE pays +10000 and leaves 18 to 20 on its timer.
		var cloud = Spawn(controller.block01, new Vector3(0, 0.5f, 0));
		Survive(70);
		Assert.False(PlayerControl.hit);
		Assert.True(Find("Player_mesh").renderer.material.floats["_Opacity"] < 1);
		Assert.Equal("+10000", Take(BonusType.INVISIBLE));
		Assert.InRange(InvisibleStateTimer.time, 18, 20);
	}

	[Fact]
	public void SuperModeRunsItsTimeWithABlinkingIconAndEndsOnAWeapon()
	{
		// SUPER raises the cap to 12, cycles the mesh through frames player_10 to player_13, and
		// destroys a touching cloud.
		Assert.Equal("Super Mode!", Take(BonusType.SUPER));
		Assert.Equal(12, Controller.BG_speed_max);
		Survive(60);
		Assert.Matches("player_1[0-3]", Find("Player_mesh").renderer.material.mainTexture.name);
		var cloud = Spawn(controller.block02);
		Survive(3);
		Assert.False(cloud);
		Assert.NotNull(Gui(" <super_icon>"));
		Survive(5 * 60);
		int shown = 0;
		// Near the end of super mode the icon blinks, drawn on 20 to 40 of 60 frames.
		for (int i = 0; i < 60; i++) { Survive(1); if (Gui(" <super_icon>") != null) shown++; }
		Assert.InRange(shown, 20, 40);
		// Without the edge bounce this bonus is not taken, so the check inside Take fails. The
		// leftover bonus is destroyed before the next Take.
		Assert.Throws<Xunit.Sdk.FalseException>(() => Take(BonusType.SUPER, false));
		Object.Destroy(All("bonus").Single());
		Assert.Equal("+10000", Take(BonusType.SUPER));
		Assert.InRange(SuperStateTimer.time, 8.1f, 9.5f);
		float cap = 0;
		// Records the cap each frame until super mode ends. The final value must be 5 below the
		// last cap seen during super mode.
		for (int i = 0; i < 700 && PlayerControl.superMan; i++) { cap = Controller.BG_speed_max; Survive(1); }
		Assert.False(PlayerControl.superMan);
		Assert.Equal(cap - 5, Controller.BG_speed_max);
		Take(BonusType.SUPER);
		// Setting a special weapon during super mode also ends it and removes its timer.
		PlayerControl.specialWeaponType = WeaponState.ROCKET;
		Survive(2);
		Assert.False(PlayerControl.superMan);
		Assert.Null(Find("superStateTimer"));
	}

	[Fact]
	public void AMagnetPullsCoinsWithinFourUnits()
	{
		Take(BonusType.MAGNET);
		Assert.True(PlayerControl.magnet);
		Assert.Equal("Magnet!", All("bonusText").Single().GetComponent<TextMesh>().text);
		// The near coin is about 3.54 units away (the root of 2.5² + 2.5²), inside the magnet's 4.
		// The far one is about 5.66 away (the root of 4² + 4²), outside it.
		var near = Spawn(Coin, new Vector3(2.5f, 2.5f, 0));
		var far = Spawn(Coin, new Vector3(-4, 4, 0));
		Controller.coin = 0;
		Survive(30);
		Assert.False(near);
		Assert.True(far);
		Assert.Equal(1, Controller.coin);
	}
}
