/*
 * Sets the plane's counters by hand inside a running level, then checks what the level scripts
 * derive from them over a few frames: life loss, the invisibility countdown, level endings and the
 * saved stars. Each case calls LevelTests.Play on a save of its own.
 */
using UnityEngine;
using Xunit;
using static LevelTests;

// The rules the level jobs rest on: lives, invisibility, the level ends, the stars.
public class RuleTests
{
	[Fact]
	public void A_lost_life_brings_the_plane_back_and_the_last_one_ends_the_game()
	{
		Game g = Play("level0", "life_level=1");
		gg_s plane = Plane();
		// hp -5 costs a life: damage goes up by 105 (100 down to -5), hp returns to 100 and
		// invisibility starts.
		plane.hp = -5;
		g.Run("frames 1");
		Assert.Equal(0, plane.life_level);
		Assert.Equal(100, plane.hp);
		Assert.True(plane.invisibility > 0);
		Assert.Equal(0, plane.dead);
		Assert.Equal(105, plane.damage);
		// At life_level 0 the next loss leaves -1 and sets dead to 1, and dead then grows by one
		// each frame.
		plane.hp = 0;
		g.Run("frames 1");
		Assert.Equal(-1, plane.life_level);
		Assert.Equal(1, plane.dead);
		g.Run("frames 10");
		Assert.Equal(11, plane.dead);
	}

	[Fact]
	public void Invisibility_counts_down_to_exactly_zero()
	{
		Game g = Play("level0");
		// Invisibility 3 reads exactly 0 after ten frames.
		Plane().invisibility = 3;
		g.Run("frames 10");
		Assert.Equal(0, Plane().invisibility);
	}

	[Fact]
	public void Level0_ends_only_when_the_last_enemy_is_gone()
	{
		Game g = Play("level0", "life_level=4", "weapon_level=4");
		g.Run("frames 3650");
		// A bare object tagged enemy keeps level0 from ending for 300 frames. Once every enemy is
		// destroyed, the statistics appear within 2 frames.
		GameObject straggler = new GameObject("straggler") { tag = "enemy" };
		g.Run("frames 300");
		Assert.Null(GameObject.Find("stat_gui(Clone)"));
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) Object.Destroy(e);
		g.Run("frames 2");
		Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
	}

	[Fact]
	public void Level3_ends_at_its_step_and_no_level_ends_for_a_dead_plane()
	{
		Game g = Play("level3", "life_level=4", "weapon_level=4");
		// Level3's statistics are absent 3198 frames after the loading tap and present two frames
		// later.
		g.Run("frames 3198");
		Assert.Null(GameObject.Find("stat_gui(Clone)"));
		g.Run("frames 2");
		Assert.NotNull(GameObject.Find("stat_gui(Clone)"));
		// Level6 with its last life lost through hp 0 shows no statistics in the next 2000 frames.
		g = Play("level6", "life_level=0");
		g.Run("frames 2000");
		Plane().hp = 0;
		g.Run("frames 2000");
		Assert.Null(GameObject.Find("stat_gui(Clone)"));
	}

	[Fact]
	public void Stars_come_from_accuracy_and_damage()
	{
		// created, missed, damage -> stars
		foreach (var (created, miss, damage, stars) in new[] { (10, 0, 20, "3"), (10, 2, 20, "2"), (10, 0, 40, "2"), (10, 3, 60, "1"), (10, 10, 0, "1") })
		{
			// Each case forces the counters, spawns the end screen with next_level 1 and taps to
			// save star_level0. 10 created, none missed and 20 damage gives three stars. Two
			// missed or 40 damage gives two. Three missed with 60 damage, or all ten missed, gives
			// one.
			Game g = Play("level0");
			gg_s plane = Plane();
			plane.enemy_created = created;
			plane.enemy_miss = miss;
			plane.damage = damage;
			stat_gui_s end = ((GameObject)Object.Instantiate(Game.Find<level_controller0_s>("camera").end_gui, Vector3.zero, Quaternion.identity)).GetComponent<stat_gui_s>();
			end.next_level = 1;
			g.Run("frames 600", "tap 400 300", "frames 1");
			Assert.Equal(stars, g.Pref("star_level0"));
		}
	}
}
