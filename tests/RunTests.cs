/*
 * Tests what surrounds play: the pause menu and its confirm dialogs, bombs, the game-over screen
 * with record saving, and the frame counter. The constructor saves one bomb, a best score and 40
 * total money before starting, so the tests can check how those records are read and updated.
 * Screen buttons are found by their drawn labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	public RunTests()
	{
		PlayerPrefs.SetInt("Bomb", 1);
		PlayerPrefs.SetInt("Score", 999999);
		PlayerPrefs.SetInt("TotalMoney", 40);
		StartRun();
		Survive(60);
	}

	static GameObject Player => Find("Player");

	[Fact]
	public void PauseStopsTimeAndItsDialogsConfirmOrGoBack()
	{
		Do("key a 1");
		Assert.Equal(155, GUI.drawn.Single(d => d.style == "ProBar01").rect.width, 0);
		Assert.NotNull(Gui(Controller.score.ToString()));
		Press(" <pause_icon>");
		// Pausing sets timeScale to 0, so the player does not move over 30 frames. Quit and
		// Restart each open a yes/no dialog, and No returns to the pause menu. Every way out
		// brings timeScale back to 1.
		Assert.Equal(0, Time.timeScale);
		var y = Player.transform.position.y;
		Do("wait 30");
		Assert.Equal(y, Player.transform.position.y);
		Press("Quit");
		Assert.NotNull(Gui("Exit Game"));
		Press("No");
		Assert.NotNull(Gui("Paused"));
		Press("Resume");
		Do("wait 10");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(y, Player.transform.position.y);
		Press(" <pause_icon>");
		Press("Restart");
		Assert.NotNull(Gui("New Game"));
		var player = Player;
		Press("Yes");
		Assert.Equal(1, Time.timeScale);
		Assert.False(player);
		Assert.Equal("xy_01", Engine.scene);
		Press(" <pause_icon>");
		Press("Quit");
		Press("Yes");
		Assert.Equal("xy_00", Engine.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ABombLaunchesFiveInThreeWavesAndClearsItsWay()
	{
		// With Bomb saved as 1, the run starts with 2 bombs.
		Assert.Equal(2, Controller.bombNum);
		var controller = Find("Controller").GetComponent<Controller>();
		var enemy = (GameObject)Object.Instantiate(controller.enemy01, new Vector3(5, 12, -1.2f), Quaternion.identity);
		var cloud = (GameObject)Object.Instantiate(controller.block01, new Vector3(1, 13, -1), Quaternion.identity);
		Press("X2 <bomb_icon>");
		Assert.Single(All("bomb"));
		Assert.Equal(1, Controller.bombNum);
		Assert.Contains("bomb", Sounds());
		// A second press while the bomb is active is ignored. Within 20 frames the launch reaches
		// five bombs and clears the enemy and the cloud. Once Controller.bomb is false, the last
		// bomb can be used, after which its icon is no longer drawn.
		Press("X1 <bomb_icon>");
		Assert.Equal(1, Controller.bombNum);
		Survive(20);
		Assert.Equal(5, All("bomb").Length);
		Survive(60);
		Assert.False(enemy);
		Assert.False(cloud);
		Assert.False(Controller.bomb);
		Press("X1 <bomb_icon>");
		Assert.Equal(0, Controller.bombNum);
		Survive(2);
		Assert.Null(GUI.drawn.FirstOrDefault(d => d.style == "Bomb"));
	}

	[Fact]
	public void SinkingEndsTheRunAndQuitSavesTheRecords()
	{
		Do("key a 1", "wait 1");
		Assert.NotEmpty(All("bullet"));
		var controller = Find("Controller").GetComponent<Controller>();
		Object.Instantiate(controller.block03, Player.transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
		Controller.money = 3;
		// A block03 on the player sinks it, and the loop waits up to 900 frames for gameOver.
		for (int i = 0; i < 900 && !Controller.gameOver; i++) Do("wait 1");
		Assert.True(Controller.gameOver);
		Do("wait 1");
		Assert.Empty(All("bullet"));
		// The sound list is split on commas so that "dead" must match a whole name, not part of
		// one.
		Assert.Contains("dead", Sounds().Split(", "));
		Assert.Equal("PL_01", Find("Player_mesh").animation.playing);
		Do("wait 100");
		Assert.Null(Find("Player"));
		var score = Controller.score;
		Assert.NotNull(Gui("Score: " + score));
		Assert.NotNull(Gui("Coins: 3"));
		// Cuts the 10-character "Distance: " prefix and the final unit character, so "Distance:
		// 250m" gives 250.
		var distance = int.Parse(GUI.drawn.Single(d => d.content.StartsWith("Distance: ")).content[10..^1]);
		Assert.Equal(2, GUI.drawn.Count(d => d.content == " <record_icon>"));
		Press("Quit");
		Assert.Equal("xy_00", Engine.scene);
		Assert.Equal(999999, PlayerPrefs.GetInt("Score", 0));
		Assert.Equal(distance, PlayerPrefs.GetInt("Distance", 0));
		// The saved best of 999999 stays, because this run scores lower. Total money becomes 40 +
		// 3 = 43, and one game is counted.
		Assert.Equal(43, PlayerPrefs.GetInt("TotalMoney", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGames", 0));
		Do("wait 130");
		Tap(Find("button02"));
		Assert.NotNull(Gui("Longest Fly: " + distance + "m"));
		Assert.NotNull(Gui("Most Coins: 3"));
	}

	[Fact]
	public void TheFrameCounterShowsTheAverageEveryHalfSecondAndSkipsPauses()
	{
		var fps = Find("Controller").guiText;
		// The counter still shows 60.00 after a 20-frame pause and 31 resumed frames, so paused
		// time does not lower the average.
		Assert.Equal("60.00", fps.text);
		Press(" <pause_icon>");
		Do("wait 20");
		Press("Resume");
		Do("wait 31");
		Assert.Equal("60.00", fps.text);
	}
}
