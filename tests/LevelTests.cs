/*
 * Starts level scenes on a save built by save, plays them with typed frames, taps and drags, and
 * checks the plane's counters, the HUD, the end screens and the saved prefs. Play repeats the
 * shop's start: 301 frames of loading, then the tap the level waits for. Plane, Enemies, save and
 * Play are shared with InLevelTests and RuleTests through using static.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The levels, played through the player's level scenes: from the shop's start to the statistics or to game over.
public class LevelTests
{
	/// <summary>
	/// Puts weapon_level 2, six cleared levels and to_level 0 ahead of the caller's changes.
	/// Game.Save then drops the defaults for those keys.
	/// </summary>
	public static string[] save(params string[] changes)
	{
		return Game.Save(new[] { "weapon_level=2", "level_clear=6", "to_level=0" }.Concat(changes).ToArray());
	}

	/// <summary>
	/// Looks the plane up by the object name gg on each call, so it always finds the one in the
	/// current scene.
	/// </summary>
	public static gg_s Plane() { return Game.Find<gg_s>("gg"); }
	public static int Enemies() { return GameObject.FindGameObjectsWithTag("enemy").Length; }

	// a level started as the shop starts it, past the loading screen's tap
	public static Game Play(string level, params string[] changes)
	{
		Game g = new Game(save(changes)).Start(level);
		g.Run("frames 301", "tap 400 400");
		return g;
	}

	[Fact]
	public void The_shop_starts_the_level_which_waits_for_a_tap_then_the_waves_come()
	{
		Game g = new Game(save()).Start("shop");
		// The shop's start tap loads level0. For 600 frames with no tap there are no enemies and
		// was_loaded stays 0, and a tap at y 100 does not change that.
		g.Run("frames 5", "tap 371 410", "frames 1");
		Assert.Equal("level0", Application.loadedLevelName);
		g.Run("frames 600");
		Assert.Equal(0, Enemies());
		Assert.Equal(0, Game.Find<pause_controller_s>("pause_controller").was_loaded);
		g.Run("tap 400 100", "frames 10");
		Assert.Equal(0, Game.Find<pause_controller_s>("pause_controller").was_loaded);
		// This tap starts the level: 70 frames later the scroll is 0.18, and 100 frames after that
		// enemies exist.
		g.Run("tap 400 400", "frames 70");
		Assert.Equal(0.18f, Plane().scroll);
		g.Run("frames 100");
		Assert.True(Enemies() > 0);
	}

	[Fact]
	public void The_plane_moves_and_fires_enemies_die_or_pass_and_hits_show_on_the_hud()
	{
		Game g = Play("level0");
		gg_s plane = Plane();
		Vector3 start = plane.transform.position;
		// Dragging 100 pixels in x and 50 in y moves the plane 32.5 in z and 16.25 in y, 0.325
		// units per pixel, and the plane fires.
		g.Run("drag 400 300 500 250");
		Assert.Equal(start.z + 32.5f, plane.transform.position.z, 2);
		Assert.Equal(start.y + 16.25f, plane.transform.position.y, 2);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("simple_bullet"));
		// a second finger resting elsewhere leaves the drag as it is
		Vector3 at = plane.transform.position;
		Touch rest = new Touch { position = new Vector2(100, 100), phase = TouchPhase.Stationary };
		Input.SetTouches(new Touch { position = new Vector2(400, 200), phase = TouchPhase.Began }, rest);
		g.Run("frames 1");
		// Only the first touch drives: its 10-pixel move gives 3.25 in z, and the stationary
		// second touch changes nothing.
		Input.SetTouches(new Touch { position = new Vector2(410, 200), phase = TouchPhase.Moved }, rest);
		g.Run("frames 1");
		Assert.Equal(at.z + 3.25f, plane.transform.position.z, 2);
		g.Run("drag 500 250 500 400", "frames 2000");
		// After 2000 frames more enemies were created than the missed plus the living ones, so
		// some were shot down. Others passed, and the plane took damage.
		Assert.True(plane.enemy_created > plane.enemy_miss + Enemies());
		Assert.True(plane.enemy_miss > 0);
		Assert.True(plane.damage > 0);
		// The HUD drawers are taken in the order FindObjectsOfType returns them. The first shows
		// hp rounded up and the second shows the lives.
		number_drawer_script[] hud = Object.FindObjectsOfType(typeof(number_drawer_script)).Cast<number_drawer_script>().ToArray();
		Assert.Equal(Mathf.Ceil(plane.hp).ToString(), hud[0].text);
		Assert.Equal(plane.life_level.ToString(), hud[1].text);
	}

	[Fact]
	public void A_completed_level_gives_its_statistics_and_unlocks_the_next_mission()
	{
		// level_clear 0 lets completion raise it to 1. The comma locale checks that energy_level
		// 1.5 is saved back as 1.5.
		Game g = Play("level0", "level_clear=0", "money=300", "energy_level=1.5").Comma();
		g.Run("frames 3800");
		while (Enemies() > 0 && Engine.frame_count < 10000) g.Run("frames 10");
		// The loop above waits, up to frame 10000, for the last enemy. Five frames later the
		// statistics screen is up and to_side is 1.
		g.Run("frames 5");
		Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
		Assert.Equal(1, Plane().to_side);
		gg_s plane = Plane();
		// The first tap stays in level0. After 600 more frames the second tap loads the mission
		// menu, and the prefs are checked only after that.
		g.Run("frames 150", "tap 400 300", "frames 1");
		Assert.Equal("level0", Application.loadedLevelName);
		g.Run("frames 600", "tap 400 300", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
		Assert.Equal("1", g.Pref("last_completed"));
		Assert.Equal("1", g.Pref("level_clear"));
		// Any of one to three stars is accepted here; RuleTests checks the exact counts.
		Assert.Contains(g.Pref("star_level0"), new[] { "1", "2", "3" });
		Assert.Equal(plane.money.ToString(), g.Pref("money"));
		Assert.Equal(plane.life_level.ToString(), g.Pref("life_level"));
		Assert.Equal("1.5", g.Pref("energy_level"));
		// The mission menu's start tap then opens the shop.
		g.Run("frames 5", "tap 403 387", "frames 1");
		Assert.Equal("shop", Application.loadedLevelName);
	}

	[Fact]
	public void With_all_lives_gone_the_game_is_over_and_a_tap_saves_the_money()
	{
		// With no spare lives the first lost life ends the game. The 15 added to money must reach
		// the save.
		Game g = Play("level0", "life_level=0", "money=200");
		gg_s plane = Plane();
		plane.money += 15;
		while (plane.dead == 0 && Engine.frame_count < 20000) g.Run("drag 400 240 600 240");
		// The loop above keeps dragging until the plane is dead, giving up at frame 20000.
		Assert.True(plane.dead > 0);
		g.Run("frames 50", "tap 400 300", "frames 1");
		Assert.Equal("level0", Application.loadedLevelName);
		// After the first tap the level is still loaded but the pause button is gone. The second
		// tap leaves for the mission menu.
		Assert.Null(GameObject.Find("pause_button"));
		g.Run("frames 50", "tap 400 300", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
		// The plane's money, at least 215, is saved, while level_clear stays 6.
		Assert.Equal(plane.money.ToString(), g.Pref("money"));
		Assert.True(plane.money >= 215);
		Assert.Equal("6", g.Pref("level_clear"));
	}

	[Fact]
	public void Levels_3_and_6_run_to_their_end()
	{
		// With full upgrades both levels show statistics by frame 3550 after the loading tap.
		// Level 3 saves last_completed 4 and level 6 saves 7.
		foreach (string level in new[] { "level3", "level6" })
		{
			Game g = Play(level, "life_level=4", "weapon_level=4", "power_level=4");
			g.Run("frames 3550");
			Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
			g.Run("frames 1500", "tap 400 300", "frames 1");
			Assert.Equal("menu_mission", Application.loadedLevelName);
			Assert.Equal(level == "level3" ? "4" : "7", g.Pref("last_completed"));
		}
	}
}
