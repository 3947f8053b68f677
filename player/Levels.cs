using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

// The level scenes, one for each level controller, and their prefabs.
// Gameplay is in the y-z plane at x = 0: the camera looks at it from +x; enemies come along -z.
public static partial class Scenes
{
	// a part of a prefab, with a renderer: a child of the given object
	static GameObject part(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Renderer>();
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	// a prefab carrying the given scripts, with a renderer and a tag
	static GameObject thing(string name, string tag, params Type[] scripts)
	{
		GameObject g = obj(name, scripts);
		g.AddComponent<Renderer>();
		if (tag != null) g.tag = tag;
		return g;
	}

	static void set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

	// the prefabs that the spawned scripts share: the explosion, the enemies' bullet, the drop
	static GameObject explosion, enemy_bullet, drop;

	static void level(Type controller, string sky, int boss_level)
	{
		explosion = thing("exp", null, typeof(exp_coord_s), typeof(exp_simple_s));
		explosion.AddComponent<ParticleEmitter>();
		add<sound_s>(explosion).destroy_time = 60;
		prefab(explosion);
		enemy_bullet = thing("bullet", null, typeof(enemy_bullet_s));
		enemy_bullet.GetComponent<enemy_bullet_s>().size = 5;
		prefab(enemy_bullet);
		drop = prefab(bonus());

		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(150, 20, 0);
		camera.transform.rotation = Quaternion.Euler(0, -90, 0);
		camera.AddComponent<Camera>();
		Component level_controller = fill(camera.AddComponent(controller));
		set(level_controller, "bonus", prefab(bonus()));
		set(level_controller, "end_gui", prefab(stat_gui()));
		// the enemies, mini-bosses and bosses that the controller names
		foreach (FieldInfo f in controller.GetFields())
			if (Regex.IsMatch(f.Name, @"^(enemy|mini_boss|boss)\d+$")) f.SetValue(level_controller, prefab(make(f.Name)));

		GameObject gg = thing("gg", null, typeof(gg_s));
		gg.transform.position = new Vector3(0, 20, -60);
		gg_s plane = gg.GetComponent<gg_s>();
		plane.bullet = prefab(thing("simple_bullet", "simple_bullet", typeof(simple_bullet_s)));
		plane.fire = prefab(thing("fire", "fire", typeof(simple_bullet_s)));
		GameObject laser = thing("laser", null, typeof(laser_bullet_s));
		laser.GetComponent<laser_bullet_s>().left_plane = part(laser, "left_plane");
		laser.GetComponent<laser_bullet_s>().right_plane = part(laser, "right_plane");
		plane.laser = prefab(laser);

		gameplay_gui_s gui = obj("gui_drawer", typeof(gameplay_gui_s)).GetComponent<gameplay_gui_s>();
		gui.number_drawer = prefab(obj("number_drawer", typeof(number_drawer_script)));
		gui.lines = prefab(obj("lines", typeof(lines_ef_s)));
		gui.show_boss_hp = 0;

		GameObject pause = obj("pause_controller");
		pause.AddComponent<AudioSource>();
		pause_controller_s pause_controller = add<pause_controller_s>(pause);
		pause_controller.boss_level = boss_level;
		pause_controller.pause_button = prefab(obj("pause_button", typeof(pause_button_s)));
		pause_controller.pause_continue = prefab(thing("pause_continue", "pause_elements", typeof(pause_continue_s)));
		pause_controller.pause_menu = prefab(thing("pause_menu", "pause_elements", typeof(pause_menu_s)));
		pause_controller.pause_back = prefab(thing("pause_back", "pause_elements", typeof(pause_back_s)));
		pause_controller.pause_black = prefab(thing("pause_black", "pause_elements", typeof(pause_black_s)));

		GameObject superattack = thing("superattack", null, typeof(superattack_s));
		superattack.GetComponent<superattack_s>().plane1 = part(superattack, "plane1");
		superattack.GetComponent<superattack_s>().plane2 = part(superattack, "plane2");
		obj("button_superattack", typeof(button_superattack_s)).GetComponent<button_superattack_s>().superattack = prefab(superattack);

		moga();
		thing("back_controller", null, typeof(back_controller_s));
		part(null, sky).transform.position = new Vector3(-50, 20, 0);
	}

	// the prefab that a script's field names, where it is not a part of the owner's own
	static string sub(string owner, string field)
	{
		switch (field)
		{
			case "rocket": return owner == "enemy16" ? "enemy14_rocket" : owner == "boss6" || owner == "boss7" || owner == "skull" ? "boss5_rocket" : owner + "_rocket";
			case "laser": return owner == "boss6" || owner == "boss7" ? "boss4_laser_red" : owner + "_laser";
			case "bomb": case "end": return owner + "_" + field;
			case "laser2": return "boss4_laser_blue";
			case "top_separate": return "boss4_top";
			case "electro_ball": return "boss7_electro_ball";
			case "flare": return "flare_ef";
			case "part_ef": return "boss7_fire_ef";
			case "bullet": return owner == "boss5_laser" ? "boss5_laser_bullet" : null;
			case "boss4_laser_red": case "boss4_laser_blue": case "enemy11": case "enemy18": case "exp_extend": case "skull": case "eye_ef": return field;
		}
		return null;
	}

	// the parts that a boss looks up by name
	static readonly Dictionary<string, string[]> named_parts = new Dictionary<string, string[]>
	{
		{ "boss4", new[] { "boss4_gun1_ef", "boss4_gun2_ef", "boss4_part2", "boss4_part3" } },
		{ "boss7", new[] { "cannon_down_end", "cannon_rocket_end", "cannon_middle_end", "cannon_middle_body", "cannon_up_end" } },
	};

	// a prefab named after its script (an end without a script of its own is a mini_boss_end), tagged
	// "enemy" or "boss" where it is one: the shared prefabs, those that sub names, and parts of its own
	// for its other GameObject fields; effects ("..._ef", ef4, ef5) emit particles
	static GameObject make(string name)
	{
		Type script = Type.GetType(name + "_s, Assembly-CSharp") ?? Type.GetType(name + ", Assembly-CSharp") ?? (name.EndsWith("_end") ? typeof(mini_boss_end) : null);
		string tag = Regex.IsMatch(name, @"^enemy\d+$") ? "enemy" : Regex.IsMatch(name, @"^(mini_boss\d|boss\d|skull)$") ? "boss" : null;
		GameObject g = script == null ? thing(name, tag) : thing(name, tag, script);
		effect(g);
		if (Regex.IsMatch(name, @"^(mini_boss\d|boss\d)$")) g.AddComponent<AudioSource>();
		if (named_parts.ContainsKey(name)) foreach (string n in named_parts[name]) effect(part(g, n));
		if (script == null) return g;
		Component c = g.GetComponent(script);
		foreach (FieldInfo f in script.GetFields())
		{
			if (f.FieldType != typeof(GameObject) || f.GetValue(c) != null || f.Name == "my_camera" || f.Name == "electro_net") continue;
			string s = sub(name, f.Name);
			f.SetValue(c, s != null ? prefab(make(s)) : f.Name == "bullet" ? enemy_bullet : f.Name.StartsWith("exp") ? explosion : f.Name == "bonus" ? drop : effect(part(g, f.Name)));
		}
		// the values set on the prefabs: a boss's hp is a fraction, the rockets fly, the lasers hit
		if (tag == "boss") set(c, "hp", 1f);
		if (name == "enemy14_rocket") set(c, "speed", 2f);
		if (name == "boss4_laser_blue" || name == "boss5_laser_bullet") set(c, "size", 10f);
		return g;
	}

	static GameObject effect(GameObject g)
	{
		if (Regex.IsMatch(g.name, @"_ef$|^ef[45]$")) g.AddComponent<ParticleEmitter>();
		return g;
	}

	// the bonus spawner and its pickups, each tagged "bonus"
	static GameObject bonus()
	{
		GameObject spawner = obj("bonus", typeof(bonus_base_s));
		bonus_base_s b = spawner.GetComponent<bonus_base_s>();
		b.bonus_hp = prefab(thing("bonus_hp", "bonus", typeof(bonus_hp_s)));
		b.bonus_attack = prefab(thing("bonus_attack", "bonus", typeof(bonus_attack_s)));
		b.bonus_money = prefab(thing("bonus_money", "bonus", typeof(bonus_money_s)));
		b.bonus_fire = prefab(thing("bonus_fire", "bonus", typeof(bonus_fire_s)));
		b.bonus_laser = prefab(thing("bonus_laser", "bonus", typeof(bonus_laser_s)));

		GameObject aura = thing("kamikaze_aura", null, typeof(kamikaze_s));
		GameObject blur = thing("kamikaze_blur", null, typeof(kamikaze_blur_s));
		blur.GetComponent<kamikaze_blur_s>().plane = part(blur, "plane");
		aura.GetComponent<kamikaze_s>().blur = prefab(blur);
		add<kamikaze_ef_s>(part(aura, "ef"));
		b.bonus_kamikaze = prefab(thing("bonus_kamikaze", "bonus", typeof(bonus_kamikaze_s)));
		b.bonus_kamikaze.GetComponent<bonus_kamikaze_s>().kamikaze_aura = prefab(aura);

		GameObject support = obj("support_plane_controller", typeof(support_plane_controller_s));
		support.AddComponent<AudioSource>();
		support_plane_controller_s s = support.GetComponent<support_plane_controller_s>();
		s.plane_mesh = prefab(part(null, "support_plane"));
		s.bullet = prefab(thing("support_bullet", "simple_bullet", typeof(simple_bullet_s)));
		b.bonus_plane = prefab(thing("bonus_plane", "bonus", typeof(bonus_plane_s)));
		b.bonus_plane.GetComponent<bonus_plane_s>().support_plane_controller = prefab(support);

		GameObject rocket = thing("bonus_rocket_rocket", null, typeof(rocket_rotate_s));
		rocket.GetComponent<rocket_rotate_s>().mesh = part(rocket, "mesh");
		GameObject blast = thing("bonus_rocket_exp", null, typeof(bonus_rocket_exp_s));
		bonus_rocket_exp_s x = blast.GetComponent<bonus_rocket_exp_s>();
		x.mesh = part(blast, "mesh");
		x.mesh2 = part(blast, "mesh2");
		x.plane1 = part(blast, "plane1");
		x.plane2 = part(blast, "plane2");
		GameObject controller = obj("bonus_rocket_controller", typeof(bonus_rocket_controller_s));
		controller.GetComponent<bonus_rocket_controller_s>().rocket = prefab(rocket);
		controller.GetComponent<bonus_rocket_controller_s>().bonus_rocket_exp = prefab(blast);
		b.bonus_rocket = prefab(thing("bonus_rocket", "bonus", typeof(bonus_rocket_s)));
		b.bonus_rocket.GetComponent<bonus_rocket_s>().bonus_rocket_controller = prefab(controller);
		return spawner;
	}

	// the end of level statistics, named "stat_gui" as the scripts look it up
	static GameObject stat_gui()
	{
		GameObject g = obj("stat_gui", typeof(stat_gui_s));
		g.GetComponent<stat_gui_s>().flare = prefab(obj("flare", typeof(gui_flare_s)));
		return g;
	}
}
