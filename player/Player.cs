/*
 * Drives the game without a screen, from text commands. Start resets the engine, fixes the screen
 * at 800 by 480, points the engine's scene hooks at Scenes and loads the first scene; Main then
 * passes each line of standard input to Command. Input takes effect only through Engine.Frame, so
 * every command advances whole frames. A run ends at end of input, on quit, or when a script's
 * Application.Quit throws QuitException.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

// The Unity player's part: starts a scene, runs the frames and feeds the typed touches and keys.
public static class Player
{
	public static void Start(string scene)
	{
		// Invariant culture keeps the scripts' number parsing and formatting the same whatever the
		// machine's locale.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Screen.width = 800;
		Screen.height = 480;
		Engine.in_build = Scenes.InBuild;
		Engine.build_scene = Scenes.Build;
		if (!Scenes.InBuild(scene)) { Console.WriteLine("scene " + scene + " is not in this build"); scene = "base_menu"; }
		Engine.Load(scene);
	}

	static Touch touch(float x, float y, TouchPhase phase)
	{
		// Commands count y from the top and touches count it from the bottom, so y = 100 becomes
		// 380 on the 480-high screen.
		return new Touch { position = new Vector2(x, Screen.height - y), phase = phase };
	}

	// one command a line; false once the run ends
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		float[] n = new float[w.Length];
		for (int i = 1; i < w.Length; i++) float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
		try
		{
			switch (w[0])
			{
				case "tap":
					Input.SetTouches(touch(n[1], n[2], TouchPhase.Began)); Engine.Frame();
					Input.SetTouches(touch(n[1], n[2], TouchPhase.Ended)); Engine.Frame();
					break;
				case "drag":
					Input.SetTouches(touch(n[1], n[2], TouchPhase.Began)); Engine.Frame();
					// Ten evenly spaced moves: going from (0, 0) to (100, 50), step 3 is at (30,
					// 15).
					for (int s = 1; s <= 10; s++)
					{
						Input.SetTouches(touch(n[1] + (n[3] - n[1]) * s / 10, n[2] + (n[4] - n[2]) * s / 10, TouchPhase.Moved));
						Engine.Frame();
					}
					Input.SetTouches(touch(n[3], n[4], TouchPhase.Ended)); Engine.Frame();
					break;
				case "key": Input.PressKey(w[1]); Engine.Frame(); break;
				case "frames": for (int i = 0; i < (int)n[1]; i++) Engine.Frame(); break;
				case "prefs": foreach (var p in PlayerPrefs.Entries()) Console.WriteLine(p.Key + "=" + p.Value); break;
				case "objects": Scenes.PrintObjects(); break;
				case "quit": return false;
				default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}
		catch (QuitException) { return false; }
		return true;
	}

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "base_menu");
		string line;
		while ((line = Console.ReadLine()) != null) if (!Command(line)) break;
	}
}
