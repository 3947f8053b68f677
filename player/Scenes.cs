/*
 * Maps scene names to builders that create each scene's objects in code, and the static
 * constructor adds a level scene for every level controller type numbered 0 to 20. Engine.Load
 * reaches Build through the hook that Player.Start sets. The builders go through obj, add and
 * fill, so each script's null texture, style, clip, material and sound field gets a placeholder
 * before its Start runs. prefab hands objects to Engine.Prefab, which keeps them out of the live
 * scene as templates only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Each scene's objects, built in code from what the scripts look up (names, tags, inspector fields).
// Missing art is a blank placeholder texture; nothing is drawn.
public static partial class Scenes
{
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
	{
		{ "base_menu", base_menu },
		{ "difficult_select", difficult_select },
		{ "options_scene", options_scene },
		{ "menu_mission", menu_mission },
		{ "shop", shop },
		{ "rateme_scene", rateme_scene },
	};

	// a level for each level controller; every third mission is a boss level
	static Scenes()
	{
		for (int n = 0; n <= 20; n++)
		{
			// Controllers are found by name in the game's assembly; a number with no such type
			// gets no scene.
			Type controller = Type.GetType("level_controller" + n + "_s, Assembly-CSharp");
			string sky = n == 0 ? "plane4" : "plane1";
			// n % 3 == 2 makes levels 2, 5, 8 and so on up to 20 boss levels.
			int boss_level = n % 3 == 2 ? 1 : 0;
			// The locals are declared inside the loop, so each lambda keeps its own controller,
			// sky and flag rather than the last iteration's.
			if (controller != null) scenes["level" + n] = () => level(controller, sky, boss_level);
		}
	}

	public static bool InBuild(string name) { return scenes.ContainsKey(name); }

	public static void Build(string name)
	{
		// An unknown name throws KeyNotFoundException; Player.Start checks InBuild first, and
		// Engine.LoadLevel checks the in_build hook.
		scenes[name]();
		Console.WriteLine("scene " + name);
	}

	public static void PrintObjects()
	{
		// Counts objects per name, so three copies of one clone print as "enemy1(Clone) x3".
		foreach (var g in ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject))).GroupBy(g => g.name))
			Console.WriteLine(g.Key + " x" + g.Count());
	}

	// an object in the scene carrying the given scripts, their art filled with placeholders
	static GameObject obj(string name, params Type[] scripts)
	{
		GameObject g = new GameObject(name);
		// fill runs as each script is added, before any Start, so the scripts find placeholders
		// instead of nulls.
		foreach (Type t in scripts) fill(g.AddComponent(t));
		return g;
	}
	static T add<T>(GameObject g) where T : Component { return (T)fill(g.AddComponent(typeof(T))); }
	static GameObject prefab(GameObject g) { return Engine.Prefab(g); }

	static Component fill(Component c)
	{
		// Only public instance fields are touched, and only those still null, so values from field
		// initializers stay.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object v = f.GetValue(c);
			Type t = f.FieldType;
			// A texture array already present has its null slots filled in place; a null array
			// stays null, as do GameObject fields other than the sound ones, which the level
			// builder fills.
			if (v == null && (t == typeof(Texture2D) || t == typeof(Texture))) f.SetValue(c, new Texture2D { name = "blank" });
			else if (v is Texture2D[] a) { for (int i = 0; i < a.Length; i++) if (a[i] == null) a[i] = new Texture2D { name = "blank" }; }
			else if (v == null && t == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
			else if (v == null && t == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
			else if (v == null && t == typeof(Material)) f.SetValue(c, new Material { name = f.Name });
			else if (v == null && t == typeof(GameObject) && (f.Name.StartsWith("sound") || f.Name == "exp_sound" || f.Name == "kamikaze_end")) f.SetValue(c, sound(f.Name));
		}
		return c;
	}

	// a sound prefab: plays nothing, takes its volume, goes after 100 frames
	static GameObject sound(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		g.AddComponent<sound_s>().destroy_time = 100;
		return prefab(g);
	}

	static void moga() { obj("moga", typeof(moga_s)); }

	static void base_menu()
	{
		obj("base_menu_drawer", typeof(base_menu_drawer_s));
		obj("button_to_mission_select", typeof(button_to_mission_select_s));
		obj("button_new", typeof(button_new_s));
		obj("options_button", typeof(options_button_s));
		obj("button_exit_game", typeof(button_exit_game_s));
		obj("adv", typeof(adv_s));
		obj("facebook", typeof(facebook_s));
		obj("moregames", typeof(moregames_s));
		obj("rateme", typeof(rateme_s));
		moga();
		GameObject music = new GameObject("menu_music");
		// Tagged so that scripts looking for the music_controller tag find this object.
		music.tag = "music_controller";
		music.AddComponent<AudioSource>().loop = true;
		add<menu_music_s>(music);
	}

	static void difficult_select()
	{
		obj("diff_back", typeof(diff_back_s));
		obj("diff_text", typeof(diff_text_s));
		obj("diff_easy", typeof(diff_easy_s));
		obj("diff_norm", typeof(diff_norm_s));
		obj("diff_hard", typeof(diff_hard_s));
		obj("diff_return", typeof(diff_return_s));
	}

	static void options_scene()
	{
		obj("music_slider", typeof(music_slider_s));
		GameObject sound_slider = new GameObject("sound_slider");
		// Built by hand so that the AudioSource and its named clip sit next to sound_slider_s.
		sound_slider.AddComponent<AudioSource>().clip = new AudioClip { name = "sound_slider" };
		add<sound_slider_s>(sound_slider);
		obj("sens_slider", typeof(sens_slider_s));
		obj("options_return", typeof(options_return_s));
		moga();
	}

	static void menu_mission()
	{
		obj("mission_selecter", typeof(mission_selecter_s));
		obj("button_to_shop", typeof(button_to_shop_s));
		obj("mission_return", typeof(mission_return_s));
		obj("select_text", typeof(select_text_s));
		obj("mission_border", typeof(mission_border_s));
		moga();
	}

	static void shop()
	{
		obj("shop_background", typeof(shop_background_s));
		obj("money", typeof(shop_money_s));
		obj("gun_image", typeof(shop_gun_image_s));
		obj("indicator_life", typeof(indicator_life_s));
		obj("indicator_power", typeof(indicator_power_s));
		obj("indicator_energy", typeof(indicator_energy_s));
		obj("indicator_cannon", typeof(indicator_cannon_s));
		obj("indicator_attack", typeof(indicator_attack_s));
		obj("button_cannon", typeof(shop_button_cannon_s));
		obj("button_power", typeof(shop_button_power_s));
		obj("button_energy", typeof(shop_button_energy_s));
		obj("button_life", typeof(shop_button_life_s));
		obj("button_superattack", typeof(shop_button_superattack_s));
		obj("button_start", typeof(shop_button_start_s));
		obj("button_return", typeof(shop_button_return_s));
		obj("shop_font_ef", typeof(shop_font_ef_s));
		moga();
	}

	static void rateme_scene()
	{
		obj("base_menu_drawer", typeof(base_menu_drawer_s));
		obj("rateme_text", typeof(rateme_text_s));
		obj("button_rateme", typeof(button_rateme_s));
		obj("button_later", typeof(button_later_s));
	}
}
