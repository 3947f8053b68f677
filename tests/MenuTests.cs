/*
 * Starts menu scenes on fresh or edited saves, steers them with typed taps, drags and keys, and
 * checks which scene is loaded and what reached the prefs file. new Game() with no lines gives an
 * empty save, while Game.Save gives a campaign in progress. Comma switches to a decimal-comma
 * culture after Start, to test values that are written as text and read back. Some tests start a
 * second Game on the prefs the first one wrote, to carry a value across a run or a scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menus, run as a player runs them: typed taps, drags and keys through the player's scenes.
public class MenuTests
{
	[Fact]
	public void First_start_sets_the_defaults()
	{
		// On an empty save the base menu writes ad 0, both volumes 1 and sensitivity 0.5 within
		// its first frame.
		Game g = new Game().Start("base_menu");
		g.Run("frames 1");
		Assert.Equal("0", g.Pref("ad"));
		Assert.Equal("1", g.Pref("music_value"));
		Assert.Equal("1", g.Pref("sound_value"));
		Assert.Equal("0.5", g.Pref("sens_value"));
	}

	[Fact]
	public void Play_goes_to_difficulty_on_a_new_save_and_to_the_missions_after()
	{
		// Without a saved campaign the play tap leads to difficulty; with Game.Save's campaign it
		// goes straight to the missions.
		new Game().Start("base_menu").Run("frames 5", "tap 405 314", "frames 1");
		Assert.Equal("difficult_select", Application.loadedLevelName);
		new Game(Game.Save()).Start("base_menu").Run("frames 5", "tap 405 314", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
	}

	[Fact]
	public void New_game_goes_to_difficulty()
	{
		new Game(Game.Save()).Start("base_menu").Run("frames 5", "tap 404 450", "frames 1");
		Assert.Equal("difficult_select", Application.loadedLevelName);
	}

	[Fact]
	public void Options_opens_the_options()
	{
		new Game().Start("base_menu").Run("frames 5", "tap 762 43", "frames 1");
		Assert.Equal("options_scene", Application.loadedLevelName);
	}

	[Fact]
	public void Exit_quits()
	{
		Game g = new Game().Start("base_menu");
		// The exit tap prints quit as the last line and makes Player.Command return false, so Run
		// sends no later commands.
		Assert.EndsWith("quit\n", g.Run("tap 734 418"));
		Assert.False(g.running);
	}

	[Fact]
	public void The_links_open_their_addresses_and_the_menu_stays()
	{
		// Each of the four taps prints a url line, and one of them is matched by a two-digit
		// pattern rather than exactly. None of the taps moves to difficulty.
		string output = new Game().Start("base_menu").Run("frames 5", "tap 57 277", "tap 57 158", "tap 36 33", "tap 90 403", "frames 2");
		Assert.Contains("url market://details?id=com.example.airwar\n", output);
		Assert.Contains("url http://examplestudio.example/android/moregames.html\n", output);
		Assert.Contains("url http://www.facebook.com/examplestudio\n", output);
		Assert.Matches("url http://gamestudio.example/androidstatic/adv_[0-9][0-9].html\n", output);
		Assert.DoesNotContain("scene difficult_select", output);
	}

	[Fact]
	public void F12_wipes_the_save()
	{
		Game g = new Game(Game.Save("level_clear=3")).Start("base_menu");
		// F12 wipes the save, so both keys read back as empty strings.
		g.Run("frames 5", "key f12");
		Assert.Equal("", g.Pref("level_clear"));
		Assert.Equal("", g.Pref("money"));
	}

	[Fact]
	public void Difficulty_starts_a_fresh_campaign()
	{
		Game g = new Game(Game.Save("money=5000", "level_clear=4", "star_level2=3")).Start("difficult_select");
		// Picking a difficulty stores diff_level 3. It also resets money to 1000, level_clear and
		// the stars to 0 and lives to 3, whatever the save held.
		g.Run("frames 5", "tap 585 200", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
		Assert.Equal("3", g.Pref("diff_level"));
		Assert.Equal("1000", g.Pref("money"));
		Assert.Equal("0", g.Pref("level_clear"));
		Assert.Equal("0", g.Pref("star_level2"));
		Assert.Equal("3", g.Pref("life_level"));
		// The return tap on difficulty goes back to the base menu.
		new Game(Game.Save()).Start("difficult_select").Run("frames 5", "tap 93 407", "frames 1");
		Assert.Equal("base_menu", Application.loadedLevelName);
	}

	[Fact]
	public void Sliders_save_their_values_and_the_music_follows()
	{
		Game g = new Game().Start("base_menu");
		// The three drags end with music at 0, sound at 1 and sensitivity at 0.79. menu_music goes
		// silent at once, before anything is saved.
		g.Run("frames 5", "tap 762 43", "frames 5", "drag 300 110 240 110", "drag 450 205 560 205", "drag 300 300 480 300");
		Assert.Equal(0f, GameObject.Find("menu_music").GetComponent<AudioSource>().volume);
		// Leaving the options with the return tap writes the three values as text.
		g.Run("tap 93 407", "frames 1");
		Assert.Equal("base_menu", Application.loadedLevelName);
		Assert.Equal("0", g.Pref("music_value"));
		Assert.Equal("1", g.Pref("sound_value"));
		Assert.Equal("0.79", g.Pref("sens_value"));
	}

	[Fact]
	public void The_sliders_keep_their_values_on_a_save_without_them_and_on_a_comma_locale()
	{
		// the save wiped, the options set their defaults
		new Game(Game.Save()).Start("base_menu").Run("frames 5", "key f12", "tap 762 43", "frames 5", "drag 450 205 420 205");
		// Dragging a slider after F12 removed its key works, the options stay open, and Run finds
		// no script error.
		Assert.Equal("options_scene", Application.loadedLevelName);

		// Under the comma culture the sound slider's value must lie between 0.1 and 0.9. Its
		// position must survive leaving and reopening the options to within 2 units.
		Game g = new Game(Game.Save()).Start("base_menu").Comma();
		g.Run("frames 5", "tap 762 43", "frames 5", "drag 450 205 420 205");
		sound_slider_s slider = Game.Find<sound_slider_s>("sound_slider");
		float x = slider.x, volume = slider.value;
		Assert.InRange(volume, 0.1f, 0.9f);
		g.Run("tap 93 407", "frames 5", "tap 762 43", "frames 5");
		Assert.InRange(Game.Find<sound_slider_s>("sound_slider").x, x - 2, x + 2);
		// The sound value saved under the comma locale goes into a new save. The shop's buy sound
		// must play at exactly that volume, so the value was read back as written.
		new Game(Game.Save("money=5000", "sound_value=" + g.Pref("sound_value"))).Start("shop").Comma().Run("frames 5", "tap 651 95");
		Assert.Equal(volume, GameObject.Find("sound_buy(Clone)").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void Missions_move_with_keys_and_swipes()
	{
		// last_completed 2 opens the selecter on mission 2. d and a step by one, and four presses
		// of a from 3 stop at 0.
		Game g = new Game(Game.Save("level_clear=5", "last_completed=2")).Start("menu_mission");
		g.Run("frames 2");
		mission_selecter_s selecter = Game.Find<mission_selecter_s>("mission_selecter");
		Assert.Equal(2, selecter.current_mission);
		g.Run("key d");
		Assert.Equal(3, selecter.current_mission);
		g.Run("key a", "key a", "key a", "key a");
		Assert.Equal(0, selecter.current_mission);
		// A 150-pixel swipe to the left moves forward at least one mission. After 40 frames, a
		// swipe to the right brings it back to 0.
		g.Run("drag 600 100 450 100");
		Assert.True(selecter.current_mission >= 1);
		g.Run("frames 40", "drag 300 100 450 100");
		Assert.Equal(0, selecter.current_mission);
	}

	[Fact]
	public void The_shop_opens_for_an_unlocked_mission_only()
	{
		Game g = new Game(Game.Save("level_clear=1")).Start("menu_mission");
		// With level_clear 1, two presses of d reach mission 2 and the shop tap does nothing
		// there. One step back, mission 1 opens the shop and writes to_level 1.
		g.Run("frames 5", "key d", "key d", "tap 403 387", "frames 2");
		Assert.Equal("menu_mission", Application.loadedLevelName);
		g.Run("key a", "tap 403 387", "frames 1");
		Assert.Equal("shop", Application.loadedLevelName);
		Assert.Equal("1", g.Pref("to_level"));
		new Game(Game.Save()).Start("menu_mission").Run("frames 5", "tap 93 407", "frames 1");
		Assert.Equal("base_menu", Application.loadedLevelName);
	}

	[Fact]
	public void Buying_takes_the_price_and_raises_the_indicator()
	{
		Game g = new Game(Game.Save("money=5000")).Start("shop");
		g.Run("frames 5", "tap 651 95", "tap 153 98", "tap 408 94", "tap 653 228", "tap 655 360");
		// Five buys of 1000, 1200, 1200, 1000 and 500 leave 100. Each indicator rises one step,
		// energy by half a step, while the money pref stays 5000.
		Assert.Equal(5000 - 1000 - 1200 - 1200 - 1000 - 500, Game.Find<shop_money_s>("money").money);
		Assert.Equal(4f, Game.Find<indicator_life_s>("indicator_life").level);
		Assert.Equal(2f, Game.Find<indicator_power_s>("indicator_power").level);
		Assert.Equal(2f, Game.Find<indicator_cannon_s>("indicator_cannon").level);
		Assert.Equal(1.5f, Game.Find<indicator_energy_s>("indicator_energy").level);
		Assert.Equal(3f, Game.Find<indicator_attack_s>("indicator_attack").level);
		Assert.Equal("5000", g.Pref("money"));
	}

	[Fact]
	public void A_buy_is_refused_when_money_is_short_or_the_level_is_at_its_maximum()
	{
		Game g = new Game(Game.Save("money=1100", "attack_level=4")).Start("shop");
		// At 1100 the power buy is refused, and the attack buy at level 4 is refused too. The
		// first life buy then leaves 100 and the second is refused.
		g.Run("frames 5", "tap 153 98", "tap 655 360");
		Assert.Equal(1100, Game.Find<shop_money_s>("money").money);
		Assert.Equal(1f, Game.Find<indicator_power_s>("indicator_power").level);
		Assert.Equal(4f, Game.Find<indicator_attack_s>("indicator_attack").level);
		g.Run("tap 651 95", "tap 651 95");
		Assert.Equal(100, Game.Find<shop_money_s>("money").money);
		Assert.Equal(4f, Game.Find<indicator_life_s>("indicator_life").level);
	}

	[Fact]
	public void Start_saves_the_upgrades_and_loads_the_level()
	{
		Game g = new Game(Game.Save("money=2000", "to_level=2")).Start("shop");
		// The start tap saves money and upgrades, then loads the level that to_level names.
		g.Run("frames 5", "tap 651 95", "tap 371 410", "frames 1");
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.Equal("1000", g.Pref("money"));
		Assert.Equal("4", g.Pref("life_level"));

		// on a comma locale half a step of energy reaches the level and the next shop as bought
		g = new Game(Game.Save("money=2000", "to_level=0")).Start("shop").Comma();
		// A half-step energy buy under the comma locale reaches the plane as 1.5, and in a new
		// save the shop reads it back as 1.5.
		g.Run("frames 5", "tap 653 228", "tap 371 410", "frames 301", "tap 400 400");
		Assert.Equal(1.5f, LevelTests.Plane().energy_level);
		new Game(Game.Save("energy_level=" + g.Pref("energy_level"))).Start("shop").Comma().Run("frames 5");
		Assert.Equal(1.5f, Game.Find<shop_button_energy_s>("button_energy").curr_energy);
	}

	[Fact]
	public void Return_drops_the_purchases()
	{
		Game g = new Game(Game.Save()).Start("shop");
		// Return from the shop saves nothing, so money and life_level keep the save's 1000 and 3.
		g.Run("frames 5", "tap 651 95", "tap 93 407", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
		Assert.Equal("1000", g.Pref("money"));
		Assert.Equal("3", g.Pref("life_level"));
	}

	[Fact]
	public void Rate_me_opens_the_store_and_later_goes_to_the_missions()
	{
		Game g = new Game(Game.Save()).Start("rateme_scene");
		// The rate tap prints a store url and stays in the scene; the other tap goes to the
		// missions.
		Assert.Contains("url market://details?id=com.sylazo.airwar\n", g.Run("frames 5", "tap 379 242", "frames 1"));
		Assert.Equal("rateme_scene", Application.loadedLevelName);
		g.Run("tap 376 387", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
	}

	[Fact]
	public void Progress_stays_from_one_run_to_the_next()
	{
		// The difficulty chosen on a fresh save persists: Start on the same prefs file reloads it,
		// diff_level reads 1 and play opens the missions.
		Game g = new Game().Start("difficult_select");
		g.Run("frames 5", "tap 170 200", "frames 1");
		g.Start("base_menu");
		Assert.Equal("1", g.Pref("diff_level"));
		g.Run("frames 5", "tap 405 314", "frames 1");
		Assert.Equal("menu_mission", Application.loadedLevelName);
	}
}
