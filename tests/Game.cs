using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the engine's state is static: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the player: a save file of its own, typed commands, and what the run printed.
public class Game
{
	/// <summary>
	/// Each game gets its own temporary save file.
	/// </summary>
	public readonly string prefs = Path.GetTempFileName();
	public StringWriter output = new StringWriter();
	public bool running = true;

	// a campaign's save, with the given key=value lines changed
	public static string[] Save(params string[] changes)
	{
		string[] campaign = { "music_value=1", "sound_value=1", "sens_value=0.5", "diff_level=2", "power_level=1", "weapon_level=1", "life_level=3", "attack_level=2", "energy_level=1", "money=1000", "to_level=1", "last_completed=0", "level_clear=0" };
		// This adds star_level0 to star_level20, then drops each default line whose key a change
		// names; the changes come last. Save("money=5000") swaps "money=1000" for "money=5000".
		return campaign.Concat(Enumerable.Range(0, 21).Select(i => "star_level" + i + "=0")).Where(l => !changes.Any(c => c.Split('=')[0] == l.Split('=')[0])).Concat(changes).ToArray();
	}

	public Game(params string[] saved)
	{
		// With no lines the file is empty, as on a first start.
		File.WriteAllLines(prefs, saved);
	}

	public Game Start(string scene)
	{
		// The path and the reload come before Player.Start so the first scene reads this game's
		// file. Start may run again on the same game to reload what it wrote.
		PlayerPrefs.path = prefs;
		PlayerPrefs.Reload();
		// The player's printed lines, such as "url ..." and "quit", are caught in output.
		Console.SetOut(output);
		// A fixed seed makes the random draws the same on every run.
		UnityEngine.Random.seed = 1;
		Player.Start(scene);
		return this;
	}

	public string Run(params string[] commands)
	{
		Console.SetOut(output);
		// Once a command returns false, as on quit, the rest are skipped.
		foreach (string c in commands) if (running) running = Player.Command(c);
		// a script that throws fails the test
		Assert.DoesNotContain("error in ", output.ToString());
		return output.ToString();
	}

	// the device's locale writes a decimal comma (Start puts the player's invariant one back)
	public Game Comma() { CultureInfo.CurrentCulture = new CultureInfo("de-DE"); return this; }

	public string Pref(string key) { return PlayerPrefs.GetString(key); }

	/// <summary>
	/// This throws if no object has that name.
	/// </summary>
	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
