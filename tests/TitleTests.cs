using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void ButtonsShowAfterTwoSecondsAndTheStartButtonFlies()
	{
		Assert.Null(Find("button01"));
		Do("wait 125");
		var screen = Play.Screen();
		foreach (var b in new[] { "button01", "button02", "button03", "button04" })
			Assert.Contains("object " + b, screen);
		StartRun();
		Assert.Equal("xy_01", Engine.scene);
		Do("wait 60");
		Assert.True(Find("Player").transform.position.y > 3);
		Assert.True(Controller.dy > 0);
	}
}
