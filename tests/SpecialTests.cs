/*
 * Tests the four special weapons that come from completed coin trails. The constructor saves
 * RocketBullet as 2 before the run starts. Take spawns special pickups until one shows the wanted
 * kind, then moves it onto the player and returns the newest bonus text. Each test checks one
 * weapon's text, points, ammo, how it looks and how it ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpecialTests : GameTest
{
	readonly GameObject player;

	public SpecialTests()
	{
		PlayerPrefs.SetInt("RocketBullet", 2);
		StartRun();
		player = Find("Player");
		Survive(120);
	}

	/// <summary>Special pickups from the coins' prefab until one shows the wanted kind; the player takes it.</summary>
	string Take(int kind)
	{
		var prefab = Find("Controller").GetComponent<ItemGenerator>().coin.GetComponent<Coin_Move>().specialWeapon;
		for (int i = 0; i < 50; i++)
		{
			var special = (GameObject)Object.Instantiate(prefab, player.transform.position + new Vector3(0, 4, 0), Quaternion.identity);
			Survive(1);
			// The kind can only be read from the texture name after one frame. Pickups that don't
			// match are destroyed, and after 50 tries the helper gives up.
			if (special.renderer.material.mainTexture.name == "special_" + kind)
			{
				special.transform.position = player.transform.position;
				Survive(2);
				Assert.False(special);
				return All("bonusText").Last().GetComponent<TextMesh>().text;
			}
			Object.Destroy(special);
		}
		throw new System.Exception("no special pickup of kind " + kind);
	}

	static float Opacity(GameObject g) => g.renderer.material.floats["_Opacity"];

	[Fact]
	public void TheTrumpetTurnsWithThePlayerAndPlaysItsStringLetterByLetter()
	{
		var score = Controller.score;
		Assert.Equal("Trumpet!", Take(0));
		Assert.InRange(Controller.score - score, 2000, 2040);
		Assert.Contains("voice_trumpet", Sounds());
		var trumpet = Find("trumpet");
		Survive(30);
		Assert.Equal(1, Opacity(trumpet));
		Do("tilt -0.2", "wait 2");
		// Tilting left mirrors the trumpet and moves it to local x -0.75. It starts with 5 ammo; a
		// second trumpet pays +20000 and raises ammo to 10.
		Assert.Equal((-1, -0.75f), (trumpet.transform.localScale.x, trumpet.transform.localPosition.x));
		Assert.NotNull(Gui("5"));
		Assert.NotNull(Gui(" <trumpet_icon>"));
		Assert.Equal("+20000", Take(0));
		Assert.Equal(10, PlayerControl.bulletNum);
		Do("tilt 0", "key a 1");
		Survive(2);
		var letters = All("trumpetBullet");
		Assert.True(letters.Length >= 1);
		var x = letters[0].transform.position.x;
		Survive(4);
		// The letter moves left. After 60 frames trumpetBulletTurn is set and ammo is 9. Nine more
		// presses use up the ammo, and the trumpet goes with an effect.
		Assert.True(letters[0].transform.position.x < x);
		Survive(60);
		Assert.True(TrumpetBullet.trumpetBulletTurn);
		Assert.Equal(9, PlayerControl.bulletNum);
		for (int i = 0; i < 9; i++) { Do("key a 1"); Survive(60); }
		Assert.Equal(WeaponState.NONE, PlayerControl.specialWeaponType);
		Assert.False(trumpet);
		Assert.NotEmpty(All("trumpetFX"));
	}

	[Fact]
	public void TheRocketFiresTwoAtATimeWithAmmoFromTheUpgrade()
	{
		Assert.Equal("Rocket!", Take(1));
		// With RocketBullet saved as 2, the rocket starts with 7 ammo. Each press launches a pair
		// for one ammo, a press while a pair is in flight fires nothing, and after the pair leaves
		// rocketLaunch is cleared.
		Assert.Equal(7, PlayerControl.bulletNum);
		Assert.NotNull(Gui("7"));
		Do("key a 1", "wait 1");
		Assert.Equal(2, All("rocketBullet").Length);
		Do("wait 2", "key a 1");
		Assert.Equal(2, All("rocketBullet").Length);
		Assert.Equal(6, PlayerControl.bulletNum);
		Survive(120);
		Assert.Empty(All("rocketBullet"));
		Assert.False(PlayerControl.rocketLaunch);
		Do("key a 1", "wait 1");
		Assert.Equal(2, All("rocketBullet").Length);
	}

	[Fact]
	public void TheBubbleGunShowsAndFiresGrowingBubblesWhileHeld()
	{
		Assert.Equal("Bubble!", Take(2));
		var gun = Find("bubble");
		Survive(30);
		Assert.Equal(1, Opacity(gun));
		Do("key a 60");
		var bubbles = All("bubbleBullet");
		// Holding the key for 60 frames fires four bubbles, leaves 16 ammo, and the bubbles grow
		// past half scale within 30 frames.
		Assert.Equal(4, bubbles.Length);
		Assert.Equal(16, PlayerControl.bulletNum);
		Survive(30);
		Assert.All(bubbles, b => Assert.True(b.transform.localScale.x > 0.5f));
	}

	[Fact]
	public void AHitTakesTheHeadphoneAwayInPlaceOfAWorseStep()
	{
		Assert.Equal("Headphone!", Take(3));
		Assert.Equal(PlayerState.HEADPHONE, PlayerControl.playerState);
		var headphone = Find("headphone");
		Assert.Equal("+20000", Take(3));
		var enemy = Find("Controller").GetComponent<Controller>().enemy01;
		Object.Instantiate(enemy, player.transform.position, Quaternion.identity);
		Do("wait 3");
		// A touch removes the headphone and leaves the normal state without ending the run, with
		// its effect shown.
		Assert.Equal(PlayerState.NORMAL, PlayerControl.playerState);
		Assert.False(Controller.gameOver);
		Assert.False(headphone);
		Assert.NotEmpty(All("headphoneFX"));
	}
}
