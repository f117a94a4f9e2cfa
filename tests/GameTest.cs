using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as play/ does, with PlayerPrefs in a file of the test's own.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();

	protected GameTest(int seed = 1)
	{
		File.Delete(prefs);
		Play.Boot(640, 960, seed, prefs);
	}

	public void Dispose() => File.Delete(prefs);

	protected static string Do(params string[] commands) => string.Concat(commands.Select(Play.Do));

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static Drawn Gui(string content) => GUI.drawn.FirstOrDefault(d => d.content == content);

	/// <summary>Taps the centre of the GUI element drawn last frame with this content.</summary>
	protected static void Press(string content) => Press(Gui(content));

	protected static void Press(Drawn drawn)
	{
		var r = drawn.rect;
		Do($"tap {r.x + r.width / 2} {r.y + r.height / 2}");
	}

	/// <summary>Taps the object where the screen print shows it.</summary>
	protected static void Tap(GameObject g)
	{
		var p = Camera.main.WorldToScreenPoint(g.transform.position);
		Do($"tap {p.x} {Screen.height - p.y}");
	}

	/// <summary>The sounds started since the last print.</summary>
	protected static string Sounds() => Play.Screen().Split('\n').Last();

	protected static GameObject[] All(string name) => Engine.Live().Where(g => g.name == name).ToArray();

	/// <summary>Runs frames in the one-second grace that follows a hit, so that no enemy ends the run.</summary>
	protected static void Survive(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			PlayerControl.enemyHit = true;
			Do("wait 1");
		}
		PlayerControl.enemyHit = false;
	}

	/// <summary>From the title, the start button: a new run in xy_01.</summary>
	protected static void StartRun()
	{
		Do("wait 130");
		Tap(Find("button01"));
	}
}
