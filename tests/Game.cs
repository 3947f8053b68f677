using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// the engine's state is static: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the player: a save file of its own, typed commands, and what the run printed.
public class Game
{
	public readonly string prefs = Path.GetTempFileName();
	public StringWriter output = new StringWriter();
	public bool running = true;

	public Game(params string[] saved)
	{
		File.WriteAllLines(prefs, saved);
	}

	public Game Start(string scene)
	{
		PlayerPrefs.path = prefs;
		PlayerPrefs.Reload();
		Console.SetOut(output);
		UnityEngine.Random.seed = 1;
		Player.Start(scene);
		return this;
	}

	public string Run(params string[] commands)
	{
		Console.SetOut(output);
		foreach (string c in commands) if (running) running = Player.Command(c);
		// a script that throws fails the test
		Assert.DoesNotContain("error in ", output.ToString());
		return output.ToString();
	}

	// the scene loaded once the commands ran
	public static string Scene(string output) { return Application.loadedLevelName; }

	public string Pref(string key) { return PlayerPrefs.GetString(key); }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
