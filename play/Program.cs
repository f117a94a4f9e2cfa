// The start: does the Unity player's part. It loads scene xy_00, runs frames of game time through the
// engine stand-in and reads typed commands, one a line:
//   wait N        run N frames (60 a second)
//   tap X Y [N]   press at a screen pixel (from the top left), hold it N frames, release, one more frame
//   key K N       hold key K for N frames
//   tilt X        set the device's acceleration x
//   screen        print the screen
// Options: --width W --height H (default 640x960), --seed S, --prefs FILE (PlayerPrefs' file).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Play
{
	static HashSet<string> lastKeys = new HashSet<string>();

	public static void Main(string[] args)
	{
		var options = new Dictionary<string, string>();
		for (int i = 0; i + 1 < args.Length; i += 2) options[args[i]] = args[i + 1];
		Boot(int.Parse(options.GetValueOrDefault("--width", "640")), int.Parse(options.GetValueOrDefault("--height", "960")),
			options.ContainsKey("--seed") ? int.Parse(options["--seed"]) : null, options.GetValueOrDefault("--prefs", "playerprefs.txt"));
		Console.WriteLine("Commands: wait N, tap X Y [N], key K N, tilt X, screen");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var output = Do(line);
			if (output != "") Console.WriteLine(output);
		}
	}

	public static void Boot(int width, int height, int? seed, string prefs)
	{
		UnityEngine.Screen.width = width;
		UnityEngine.Screen.height = height;
		if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
		PlayerPrefs.path = prefs;
		Time.timeScale = 1;
		Input.keys.Clear();
		Engine.sounds.Clear();
		Input.acceleration = Vector3.zero;
		Scenes.Register();
		Engine.LoadLevel("xy_00");
	}

	/// <summary>Carries out one command; returns what it prints.</summary>
	public static string Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		switch (w[0])
		{
			case "wait" when w.Length == 2 && int.TryParse(w[1], out var n):
				Frames(n);
				return "";
			case "tap" when w.Length >= 3 && float.TryParse(w[1], out var x) && float.TryParse(w[2], out var y):
				Input.mousePosition = new Vector3(x, UnityEngine.Screen.height - y, 0);
				Input.touchCount = 1;
				Input.buttonDown = true;
				Input.phase = TouchPhase.Began;
				Frames(1);
				Input.buttonDown = false;
				Input.phase = TouchPhase.Stationary;
				Frames(w.Length > 3 && int.TryParse(w[3], out var hold) ? hold : 0);
				Input.buttonUp = true;
				Input.phase = TouchPhase.Ended;
				Frames(1);
				Input.buttonUp = false;
				Input.touchCount = 0;
				Frames(1);
				return "";
			case "key" when w.Length == 3 && int.TryParse(w[2], out var frames):
				Input.keys.Add(w[1]);
				Frames(frames);
				Input.keys.Remove(w[1]);
				return "";
			case "tilt" when w.Length == 2 && float.TryParse(w[1], out var tilt):
				Input.acceleration = new Vector3(tilt, 0, 0);
				return "";
			case "screen":
				return Screen();
			default:
				return "unknown command: " + line;
		}
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Input.lastKeys = lastKeys;
			lastKeys = new HashSet<string>(Input.keys);
			Engine.Step();
		}
	}

	/// <summary>What a person would see: the GUI, GUIText, each live object, and the sounds since the last print.</summary>
	public static string Screen()
	{
		var s = new StringBuilder($"== scene {Engine.scene}, frame {Time.frameCount}, time scale {Time.timeScale}\n");
		foreach (var d in GUI.drawn) s.Append("gui ").Append(d).Append('\n');
		var camera = Camera.main;
		foreach (var g in Engine.Live())
		{
			if (g.guiText) s.Append($"guitext \"{g.guiText.text}\"\n");
			var p = g.transform.position;
			s.Append($"object {g.name} at ({p.x:0.00}, {p.y:0.00})");
			if (camera) { var sp = camera.WorldToScreenPoint(p); s.Append($" screen ({sp.x:0}, {UnityEngine.Screen.height - sp.y:0})"); }
			var m = g.renderer?.material;
			if (m?.mainTexture) s.Append(" texture " + m.mainTexture.name);
			foreach (var f in m?.floats ?? new Dictionary<string, float>()) s.Append($" {f.Key.TrimStart('_').ToLower()} {f.Value:0.00}");
			foreach (var o in m?.offsets ?? new Dictionary<string, Vector2>()) s.Append($" offset {o.Value}");
			if (g.transform.localScale.x != 1 || g.transform.localScale.y != 1) s.Append($" scale ({g.transform.localScale.x:0.00}, {g.transform.localScale.y:0.00})");
			if (g.GetComponent<TextMesh>() is TextMesh t) s.Append($" text \"{t.text}\"");
			if (g.animation?.playing != null) s.Append(" playing " + g.animation.playing);
			s.Append('\n');
		}
		s.Append("sounds: " + string.Join(", ", Engine.sounds));
		Engine.sounds.Clear();
		return s.ToString();
	}
}
