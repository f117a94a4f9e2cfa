/*
 * Tests of the title screen. Each test advances the game with "wait" commands, taps scene objects
 * or presses GUI labels, then checks scene objects, material floats, drawn GUI text, played sounds
 * and saved PlayerPrefs. Setup, navigation and run start come from the GameTest helpers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	/// <summary>
	/// A float the material never received reads as 0, so an unset flag such as _Shining compares
	/// equal to 0.
	/// </summary>
	static float Float(GameObject g, string name) => g.renderer.material.floats.TryGetValue(name, out var v) ? v : 0;

	[Fact]
	public void ButtonsShowAfterTwoSecondsAndTheStartButtonFlies()
	{
		// Before any wait the title buttons do not exist yet.
		Assert.Null(Find("button01"));
		Do("wait 125");
		var screen = Play.Screen();
		foreach (var b in new[] { "button01", "button02", "button03", "button04" })
			Assert.Contains("object " + b, screen);
		var start = Find("button01");
		StartRun();
		Assert.Equal("xy_01", Engine.scene);
		Assert.Equal(1, Float(start, "_Shining"));
		Assert.Contains("button_ok", Sounds());
		Do("wait 60");
		Assert.True(Find("Player").transform.position.y > 3);
		Assert.True(Controller.dy > 0);
	}

	[Fact]
	public void ButtonsFadeInAndTheFigureTurnsIdleAfterItsStartClip()
	{
		Do("wait 1");
		Assert.Equal("start", Find("title_figure").animation.playing);
		Do("wait 124");
		var button = Find("button03");
		// A value strictly inside 0.05 to 0.95 means the button is still fading in; 30 more waits
		// bring it to exactly 1.
		Assert.InRange(Float(button, "_Opacity"), 0.05f, 0.95f);
		Assert.Equal("idle", Find("title_figure").animation.playing);
		Do("wait 30");
		Assert.Equal(1, Float(button, "_Opacity"));
	}

	[Fact]
	public void StatsShowTheSavedRecordsAndBackReturns()
	{
		PlayerPrefs.SetInt("Score", 4321);
		PlayerPrefs.SetInt("Distance", 250);
		PlayerPrefs.SetInt("TotalGames", 3);
		PlayerPrefs.SetInt("TotalMoney", 77);
		Do("wait 130");
		Tap(Find("button02"));
		Assert.Null(Find("button01"));
		// The expected texts keep the GUI's own spelling; unset keys show as 0.
		foreach (var text in new[] { "Highest Score: 4321", "Longest Fly: 250m", "Most Coins: 0", "Totel Games: 3", "Totel Distance: 0m", "Total Coins: 0" })
			Assert.NotNull(Gui(text));
		Assert.NotNull(Gui("77 <coin_icon>"));
		Press("Back");
		Do("wait 1");
		Assert.NotNull(Find("button01"));
		Assert.Null(Gui("Stats"));
	}

	[Fact]
	public void StoreBrowsesWrappingAndSpendsCoinsOnUpgrades()
	{
		PlayerPrefs.SetInt("TotalMoney", 350);
		PlayerPrefs.SetInt("Bomb", 4);
		Do("wait 130");
		Tap(Find("button03"));
		Assert.NotNull(Gui("Player Speed"));
		// From the first page, "<<" wraps around to the Bomb page.
		Press("<<");
		Assert.NotNull(Gui("Bomb"));
		Assert.NotNull(Gui("Upgrade Complete"));
		// With Bomb saved at 4, the page draws five full-level marks.
		Assert.Equal(5, GUI.drawn.Count(d => d.content == " <level_full>"));
		Press(">>");
		Press(">>");
		Assert.NotNull(Gui("Increase Player Max Energy ( 60 to 80 )"));
		Press("Upgrade");
		Do("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Energy", 0));
		// 350 coins minus 100 leaves 250, and the next level costs 200, leaving 50.
		Assert.Equal(250, PlayerPrefs.GetInt("TotalMoney", 0));
		Assert.NotNull(Gui("Increase Player Max Energy ( 80 to 110 )"));
		Press("Upgrade");
		Do("wait 1");
		Assert.Equal(50, PlayerPrefs.GetInt("TotalMoney", 0));
		Assert.NotNull(Gui("No Enough Coins"));
		// With too few coins, the Upgrade button is replaced by the warning.
		Assert.Null(Gui("Upgrade"));
		Press("Back");
		StartRun();
		Do("wait 1");
		Assert.Equal(110, Controller.energyMax);
		Assert.Equal(110, Controller.energy);
	}

	[Fact]
	public void OptionsCycleMusicAndBackgroundForTheNextRun()
	{
		Do("wait 130");
		Tap(Find("button04"));
		Assert.NotNull(Gui("Random Music"));
		// Presses whichever music label is showing, three times, ending at Off (BGM 3).
		for (int i = 0; i < 3; i++) Press(Gui("Random Music") ?? Gui("BG Music: Luka") ?? Gui("BG Music: Miku") ?? Gui("BG Music Off"));
		Assert.NotNull(Gui("BG Music Off"));
		Press("Random BG");
		Press("Select BG:      0");
		Assert.NotNull(Gui(" <bg_preview_2>"));
		Assert.Equal(3, PlayerPrefs.GetInt("BGM", 0));
		Press("Back");
		StartRun();
		Do("wait 1");
		Assert.DoesNotContain("bgm", Sounds());
		Assert.Equal("bg_1", Find("BG").renderer.material.mainTexture.name);
		// Rebooting with the same prefs shows that the Off choice persisted; one more press then
		// cycles back to Random Music.
		Play.Boot(640, 960, 1, prefs);
		Do("wait 130");
		Tap(Find("button04"));
		Press("BG Music Off");
		Assert.NotNull(Gui("Random Music"));
		Press("Back");
		StartRun();
		Do("wait 1");
		Assert.Matches("bgm_(luka|miku)", Sounds());
	}
}
