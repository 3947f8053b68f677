/*
 * Drives whole levels through the Game harness by running frames and tapping screen points, then
 * checks scenes, prefs and objects. play_out runs a level to its statistics and look records
 * objects that last across two looks. shoot drops one of the plane's bullets onto a target, and
 * leave taps through the statistics until the scene changes. Boss tests force outcomes by writing
 * hp or sending hp_down, so that the end, the next scene and the saved progress can be checked
 * within a bounded number of frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static LevelTests;

// Missions 1-20 through their level controllers: the campaign going on, the mini-bosses, the bosses and the game's end.
public class CampaignTests
{
	// plays the level on until its statistics come, noting the enemies it brings that stay on for a while;
	// past its waves the superattack clears what is left
	static HashSet<string> play_out(Game g, int waves)
	{
		HashSet<string> seen = new HashSet<string>();
		GameObject[] before = { };
		// Each pass is 10 frames, up to 15000. Once frame passes waves, each pass with enemies
		// left sets attack_level to 1 and taps (64, 374).
		for (int frame = 0; GameObject.Find("stat_gui(Clone)") == null && frame < 15000; frame += 10)
		{
			look(g, () => GameObject.FindGameObjectsWithTag("enemy"), seen, ref before);
			if (frame > waves && Enemies() > 0)
			{
				Plane().attack_level = 1;
				g.Run("tap 64 374");
			}
		}
		Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
		return seen;
	}

	// 10 frames on, the names of the objects that were there at the last look too
	static void look(Game g, System.Func<GameObject[]> objects, HashSet<string> seen, ref GameObject[] before)
	{
		g.Run("frames 10");
		GameObject[] now = objects();
		// Intersect keeps only objects present at both looks, so something that comes and goes
		// within 10 frames is not noted; names lose their (Clone) suffix.
		foreach (GameObject o in now.Intersect(before)) seen.Add(o.name.Replace("(Clone)", ""));
		before = now;
	}

	// the statistics' tap, once they have counted
	static void leave(Game g)
	{
		string level = Application.loadedLevelName;
		// Each try waits 50 frames, taps and runs one more frame. There are at most 30 tries,
		// stopping as soon as the scene name changes.
		for (int i = 0; i < 30 && Application.loadedLevelName == level; i++) g.Run("frames 50", "tap 400 300", "frames 1");
	}

	// a shot of the plane's (its cannon's unless named) where the target is: its own bullets_verefy takes it
	static void shoot(Game g, GameObject target, GameObject kind = null)
	{
		GameObject shot = (GameObject)Object.Instantiate(kind ?? Plane().bullet, target.transform.position, Quaternion.identity);
		shot.GetComponent<simple_bullet_s>().my_camera = GameObject.Find("camera");
		g.Run("frames 2");
	}

	static float boss_hp(GameObject b)
	{
		// The script is found by name, so boss3(Clone) gives boss3_s. Its public hp field is read
		// by reflection and unboxed as a float.
		Component script = b.GetComponent(b.name.Replace("(Clone)", "_s"));
		return (float)script.GetType().GetField("hp").GetValue(script);
	}

	[Fact]
	public void The_campaign_goes_on_to_mission_1_and_every_new_normal_level_reaches_its_statistics()
	{
		Game g = new Game(save("level_clear=1", "last_completed=1")).Start("menu_mission");
		g.Run("frames 5", "tap 403 387", "frames 5", "tap 371 410", "frames 301", "tap 400 400");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Contains("enemy1", play_out(g, 2300));
		leave(g);
		Assert.Equal("menu_mission", Application.loadedLevelName);
		Assert.Equal("2", g.Pref("last_completed"));
		Assert.Equal("2", g.Pref("level_clear"));
		Assert.Contains(g.Pref("star_level1"), new[] { "1", "2", "3" });

		var table = new Dictionary<int, string[]>
		{
			{ 4, new[] { "enemy1", "enemy4", "enemy5" } }, { 7, new[] { "enemy6", "enemy7" } }, { 9, new[] { "enemy7", "enemy8" } },
			{ 10, new[] { "enemy9", "enemy10" } }, { 12, new[] { "enemy8", "enemy12" } }, { 13, new[] { "enemy12", "enemy13" } },
			{ 15, new[] { "enemy13", "enemy14" } }, { 16, new[] { "enemy15", "enemy16" } }, { 18, new[] { "enemy15", "enemy17" } },
			{ 19, new[] { "enemy14", "enemy16", "enemy17" } },
		};
		foreach (var level in table)
		{
			g = Play("level" + level.Key, "level_clear=" + level.Key, "life_level=4");
			// Assert.Subset passes when every listed enemy was seen; others may appear too.
			Assert.Subset(play_out(g, 2400), level.Value.ToHashSet());
			leave(g);
			Assert.Equal("menu_mission", Application.loadedLevelName);
			Assert.Equal((level.Key + 1).ToString(), g.Pref("last_completed"));
			Assert.Equal((level.Key + 1).ToString(), g.Pref("level_clear"));
			// The ad pref is 1 exactly after levels divisible by 5, which here are 10 and 15.
			Assert.Equal(level.Key % 5 == 0, g.Pref("ad") == "1");
		}
	}

	[Fact]
	public void A_mini_boss_takes_shots_and_its_level_ends_after_it()
	{
		Game g = Play("level4", "life_level=4");
		while (GameObject.Find("mini_boss1(Clone)") == null && Engine.frame_count < 5000) g.Run("frames 10");
		mini_boss1_s mini_boss = Game.Find<mini_boss1_s>("mini_boss1(Clone)");
		gameplay_gui_s gui = Game.Find<gameplay_gui_s>("gui_drawer");
		g.Run("frames 200");
		Assert.Equal(1, gui.show_boss_hp);
		float hp = mini_boss.hp;
		shoot(g, mini_boss.gameObject);
		Assert.True(mini_boss.hp < hp);
		Assert.Equal(mini_boss.hp, gui.boss_hp);
		Assert.Null(GameObject.Find("stat_gui(Clone)"));
		// Setting hp just above 0 lets a single shot kill the mini-boss.
		mini_boss.hp = 0.001f;
		shoot(g, mini_boss.gameObject);
		Assert.True(mini_boss == null);
		Assert.NotNull(GameObject.Find("mini_boss1_end(Clone)"));
		Assert.Equal(0, gui.show_boss_hp);
		play_out(g, 0);
		leave(g);
		Assert.Equal("5", g.Pref("last_completed"));
	}

	[Fact]
	public void A_boss_comes_with_its_music_is_hurt_by_fire_and_superattack_and_its_death_ends_the_level()
	{
		Game g = Play("level8", "level_clear=8", "life_level=4");
		pause_controller_s pause = Game.Find<pause_controller_s>("pause_controller");
		Assert.Equal("mus_boss_prepare", pause.audio.clip.name);
		// level_controller8_s spawns boss3 at step 1450, one step per frame.
		g.Run("frames 1450");
		Assert.Equal("mus_boss", pause.audio.clip.name);
		boss3_s boss3 = Game.Find<boss3_s>("boss3(Clone)");
		Assert.Equal(1, Game.Find<gameplay_gui_s>("gui_drawer").show_boss_hp);
		Plane().attack_level = 1;
		g.Run("tap 64 374", "frames 12");
		// The superattack alone leaves boss3 at 0.9, checked to three decimals.
		Assert.Equal(0.9f, boss3.hp, 3);
		shoot(g, boss3.gameObject);
		Assert.True(boss3.hp < 0.9f);
		boss3.SendMessage("hp_down", 1f);
		g.Run("frames 2");
		// With boss3 destroyed, level_controller8_s opens the statistics on its next Update.
		Assert.True(boss3 == null);
		Assert.NotNull(GameObject.Find("boss3_end(Clone)"));
		Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
		leave(g);
		Assert.Equal("rateme_scene", Application.loadedLevelName);
		Assert.Equal("9", g.Pref("last_completed"));
		Assert.Equal("9", g.Pref("level_clear"));
	}

	[Fact]
	public void Each_boss_comes_in_its_level_and_fires()
	{
		foreach (int level in new[] { 2, 5, 8, 11, 14, 17 })
		{
			Game g = Play("level" + level, "life_level=4");
			g.Run("frames 1452");
			GameObject b = GameObject.FindGameObjectsWithTag("boss").Single();
			// Integer division maps levels to bosses: 2→boss1, 5→boss2, 8→boss3, up to 17→boss6.
			Assert.Equal("boss" + (level + 1) / 3 + "(Clone)", b.name);
			// the superattack clears the last wave; what is shot from then on is the boss's
			Plane().attack_level = 1;
			g.Run("tap 64 374", "frames 150");
			Assert.True(boss_hp(b) <= 0.9f);
			// what the boss fires or brings, seen in two looks 10 frames apart
			HashSet<string> shots = new HashSet<string>();
			GameObject[] before = { };
			// 110 looks cover 1100 frames. Only objects seen at two looks in a row count, and the
			// boss must still exist after them.
			for (int i = 0; i < 110; i++) look(g, () => (GameObject[])Object.FindObjectsOfType(typeof(GameObject)), shots, ref before);
			Assert.True(b != null);
			Assert.True(shots.Count(n => n == "bullet" || n.StartsWith("boss") || n.StartsWith("enemy")) > 1, string.Join(" ", shots));
			if (level == 14) Assert.Contains("enemy11", shots);
		}
	}

	[Fact]
	public void Boss4_without_its_top_is_hit_by_fire_at_its_body()
	{
		Game g = Play("level11", "life_level=4");
		g.Run("frames 1452");
		boss4_s boss4 = Game.Find<boss4_s>("boss4(Clone)");
		// the plane holds its fire; a fire shot is put at the boss's body
		Plane().enabled = false;
		// hp is set in two steps, 0.85 and then 0.35, with 100 frames between. After the second,
		// boss4_part3 must be gone.
		boss4.hp = 0.85f;
		g.Run("frames 100");
		boss4.hp = 0.35f;
		g.Run("frames 2");
		Assert.True(GameObject.Find("boss4_part3") == null);
		shoot(g, boss4.gameObject, Plane().fire);
		Assert.True(boss4.hp < 0.35f);
	}

	[Fact]
	public void Boss7_brings_the_skull_whose_death_is_the_games_end()
	{
		Game g = Play("level20", "level_clear=20", "life_level=4");
		g.Run("frames 1460");
		boss7_s boss7 = Game.Find<boss7_s>("boss7(Clone)");
		// The plane gets 5000 frames of invisibility while the loop waits, up to frame 8000, for
		// enemy18.
		Plane().invisibility = 5000;
		while (GameObject.Find("enemy18(Clone)") == null && Engine.frame_count < 8000) g.Run("frames 10");
		Assert.Equal("enemy", GameObject.Find("enemy18(Clone)").tag);
		boss7.SendMessage("hp_down", 1f);
		g.Run("frames 2");
		Assert.NotNull(GameObject.Find("boss7_end(Clone)"));
		g.Run("frames 900");
		skull_s skull = Game.Find<skull_s>("skull(Clone)");
		Assert.Equal(1, skull.hp);
		Assert.Null(GameObject.Find("stat_gui(Clone)"));
		skull.SendMessage("hp_down", 1f);
		g.Run("frames 2");
		Assert.NotNull(GameObject.Find("skull_end(Clone)"));
		// The statistics come only after the skull's end object, within the 310 frames allowed.
		g.Run("frames 310");
		Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
		leave(g);
		Assert.Equal("rateme_scene", Application.loadedLevelName);
		Assert.Equal("21", g.Pref("last_completed"));
		Assert.Equal("21", g.Pref("level_clear"));
		Assert.Contains(g.Pref("star_level20"), new[] { "1", "2", "3" });
		g.Run("frames 5", "tap 376 387", "frames 1");
		// From the rateme scene, the tap at (376, 387) leads to a mission selecter whose current
		// mission is 20.
		Assert.Equal(20, Game.Find<mission_selecter_s>("mission_selecter").current_mission);
	}
}
