/*
 * Drives a started level with typed frames and taps, then checks the plane, the enemies and the
 * pause elements directly through the scene's objects. Four of the six tests go through
 * LevelTests.Play, so the level is already past its loading tap. The other two start the level
 * with save() themselves, which lets them press buttons before that tap. pick spawns a bonus on
 * the plane and steps two frames, so the bonus is collected before the asserts run. Each test
 * builds its own Game and save, because the engine's state is static.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static LevelTests;

// In a level: pause, superattack, bonuses and special weapons, as a player meets them.
public class InLevelTests
{
	/// <summary>
	/// Counts the objects tagged pause_elements; these tests expect four while paused and none
	/// otherwise.
	/// </summary>
	static int Paused() { return GameObject.FindGameObjectsWithTag("pause_elements").Length; }

	[Fact]
	public void Pause_stops_the_level_continue_resumes_it_and_menu_leaves_it()
	{
		Game g = new Game(save()).Start("level0");
		// Before frame 301 and the loading tap, this tap and the escape key leave no pause
		// elements behind.
		g.Run("frames 301", "tap 393 26", "key escape", "frames 2");
		Assert.Equal(0, Paused());
		g.Run("tap 400 400", "frames 200", "tap 393 26", "frames 1");
		// Paused means the time scale is zero, the four pause elements exist and the plane script
		// is disabled.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(4, Paused());
		Assert.False(Plane().enabled);
		GameObject enemy = GameObject.FindGameObjectsWithTag("enemy")[0];
		Vector3 position = enemy.transform.position;
		// Escape while paused keeps the pause open, and twenty frames later the first enemy has
		// not moved.
		g.Run("key escape", "frames 20");
		Assert.Equal(4, Paused());
		Assert.Equal(position, enemy.transform.position);
		// This tap resumes: time scale is 1 again, the elements are gone and the plane is enabled.
		// Five frames later the enemy has moved.
		g.Run("tap 678 276", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Paused());
		Assert.True(Plane().enabled);
		g.Run("frames 5");
		Assert.NotEqual(position, enemy.transform.position);
		g.Run("key escape", "frames 10");
		Assert.Equal(4, Paused());
		// From a second pause this tap loads the mission menu, and the time scale is back to 1
		// there.
		g.Run("tap 678 397", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Superattack_uses_a_charge_and_hits_every_enemy()
	{
		Game g = new Game(save("attack_level=2")).Start("level0");
		// A superattack tap before the loading tap leaves attack_level at 2, so no charge is spent
		// yet.
		g.Run("frames 301", "tap 64 374", "frames 5");
		Assert.Equal(2, Plane().attack_level);
		g.Run("tap 400 400", "frames 160");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		Assert.NotEmpty(enemies);
		// One charge is spent and quake rises above 3. Twelve frames later every enemy found
		// before compares equal to null, which is how Unity reports a destroyed object.
		g.Run("tap 64 374");
		Assert.Equal(1, Plane().attack_level);
		Assert.True(Plane().quake > 3);
		g.Run("frames 12");
		Assert.All(enemies, e => Assert.True(e == null));
		// With no charge left, the tap creates no superattack object.
		Plane().attack_level = 0;
		g.Run("frames 50", "tap 64 374", "frames 1");
		Assert.Null(GameObject.Find("superattack(Clone)"));
	}

	/// <summary>
	/// Reads the named prefab field off the bonus spawner by reflection, instantiates it at the
	/// plane's position and runs two frames. Callers can compare the result to null to see that it
	/// was picked up.
	/// </summary>
	static GameObject pick(Game g, string bonus)
	{
		bonus_base_s spawner = Game.Find<level_controller0_s>("camera").bonus.GetComponent<bonus_base_s>();
		GameObject prefab = (GameObject)typeof(bonus_base_s).GetField(bonus).GetValue(spawner);
		GameObject picked = (GameObject)Object.Instantiate(prefab, Plane().transform.position, Quaternion.identity);
		g.Run("frames 2");
		return picked;
	}

	[Fact]
	public void Each_bonus_does_what_its_script_says()
	{
		// energy_level 1.5 gives a half step, and money 500 makes the money bonus show as 515.
		Game g = Play("level0", "attack_level=3", "money=500", "energy_level=1.5");
		gg_s plane = Plane();
		plane.hp = 50;
		// The hp bonus adds 30 (50 to 80) and destroys itself. A second one stops at 100.
		Assert.True(pick(g, "bonus_hp") == null);
		Assert.Equal(80, plane.hp);
		pick(g, "bonus_hp");
		Assert.Equal(100, plane.hp);
		pick(g, "bonus_attack");
		pick(g, "bonus_attack");
		Assert.Equal(4, plane.attack_level);
		pick(g, "bonus_money");
		Assert.Equal(515, plane.money);

		// Laser means weapon type 3, energy filled from energy_level and a beam object. After 30
		// frames the background tint's green drops below 0.5.
		pick(g, "bonus_laser");
		Assert.Equal(3, plane.weapon_type);
		Assert.True(plane.energy > 1.4f);
		Assert.NotNull(plane.my_laser_bullet_s);
		g.Run("frames 30");
		Assert.True(Game.Find<back_controller_s>("back_controller").renderer.material.colors["_Color"].g < 0.5f);
		// Each new special weapon replaces the last one: kamikaze removes the beam, and fire
		// removes the aura and sets weapon type 1.
		pick(g, "bonus_kamikaze");
		Assert.Equal(4, plane.weapon_type);
		Assert.NotNull(plane.kamikaze_aura);
		Assert.True(plane.my_laser_bullet_s == null);
		pick(g, "bonus_fire");
		g.Run("frames 12");
		Assert.Equal(1, plane.weapon_type);
		Assert.True(plane.kamikaze_aura == null);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("fire"));

		// Within 60 frames the plane bonus leaves some simple bullets with an x scale above 1.
		pick(g, "bonus_plane");
		g.Run("frames 60");
		Assert.Contains(GameObject.FindGameObjectsWithTag("simple_bullet"), b => b.transform.localScale.x > 1);
		while (Enemies() == 0 && Engine.frame_count < 5000) g.Run("frames 1");
		// The loop above waits, up to frame 5000, for enemies so the rocket has targets. 150
		// frames after the rocket, all of those enemies are gone.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		Assert.NotEmpty(enemies);
		pick(g, "bonus_rocket");
		g.Run("frames 150");
		Assert.All(enemies, e => Assert.True(e == null));
	}

	[Fact]
	public void The_line_hurts_the_enemies_in_front_of_the_plane()
	{
		// Places one enemy of each type 60 units ahead in z and wires both to the plane and the
		// camera. Each gets 1000 hp so it survives the beam.
		Game g = Play("level3", "life_level=4");
		gg_s plane = Plane();
		level_controller3_s level = Game.Find<level_controller3_s>("camera");
		// Setting weapon_type 3 with energy 1 switches the laser on directly instead of through a
		// bonus.
		plane.weapon_type = 3;
		plane.energy = 1;
		g.Run("frames 60");
		Vector3 ahead = plane.transform.position + new Vector3(0, 0, 60);
		enemy10_s e10 = ((GameObject)Object.Instantiate(level.enemy10, ahead, Quaternion.identity)).GetComponent<enemy10_s>();
		enemy11_s e11 = ((GameObject)Object.Instantiate(level.enemy11, ahead, Quaternion.identity)).GetComponent<enemy11_s>();
		e10.my_gg_s = e11.my_gg_s = plane;
		e10.my_camera = e11.my_camera = GameObject.Find("camera");
		e10.hp = e11.hp = 1000;
		g.Run("frames 1");
		// hp is read after one frame, so the check covers only the next 20 frames of beam.
		float hp10 = e10.hp, hp11 = e11.hp;
		g.Run("frames 20");
		Assert.True(e10.hp < hp10);
		Assert.True(e11.hp < hp11);
	}

	[Fact]
	public void A_special_weapon_runs_out_and_the_cannon_comes_back()
	{
		Game g = Play("level0", "energy_level=1");
		gg_s plane = Plane();
		pick(g, "bonus_laser");
		GameObject beam = plane.my_laser_bullet_s.gameObject;
		// With energy_level 1 the laser is still on at 480 frames and off by 520. By then
		// weapon_type and energy are 0 and the beam is destroyed.
		g.Run("frames 480");
		Assert.Equal(3, plane.weapon_type);
		g.Run("frames 40");
		Assert.Equal(0, plane.weapon_type);
		Assert.Equal(0, plane.energy);
		Assert.True(beam == null);
		g.Run("frames 60");
		// 60 frames later the tint's green is back above 0.95 and the cannon fires again.
		Assert.True(Game.Find<back_controller_s>("back_controller").renderer.material.colors["_Color"].g > 0.95f);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("simple_bullet"));

		pick(g, "bonus_kamikaze");
		GameObject aura = plane.kamikaze_aura;
		// Negative energy also ends the kamikaze weapon on the next frame, while energy itself
		// stays at -1.
		plane.energy = -1;
		g.Run("frames 1");
		Assert.Equal(0, plane.weapon_type);
		Assert.Equal(-1, plane.energy);
		Assert.True(aura == null);
	}
}
