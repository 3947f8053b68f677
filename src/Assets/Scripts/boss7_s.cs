/*
 * Runs a boss that follows the camera and cycles through five attack modes (0 to 4), each driven
 * by the per-frame counter step. Each mode spawns bullets, electro balls, a laser, enemy18 units
 * or rockets, then resets step and hands over to the next mode. As hp falls past fixed thresholds,
 * each mode is switched off once and its cannon's model is swapped for an "_end" version. Every
 * second frame bullets_verefy applies hits, and flashing tints the boss when hp changes. Start
 * must run before Update, because Update relies on the gui, camera, my_gg_s and my_plane
 * references that Start looks up.
 */
using UnityEngine;
using System;

[Serializable]
public class boss7_s : MonoBehaviour
{
	private int i;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	/// <summary>
	/// Base hit-box extent in bullets_verefy; size / 2 uses integer division, so 65 / 2 gives 32,
	/// while size * 1.5f gives 97.5.
	/// </summary>
	private int size = 65;
	/// <summary>
	/// Compared directly with the fixed thresholds 0.5, 0.4, 0.3, 0.1 and 0.05 in Update; all
	/// damage is divided by 20000 * boss_koeff.
	/// </summary>
	public float hp = 10;
	private int under_electro;
	private int verefy_rel;
	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer curr_rend;
	private int flash;
	private float pre_hp;
	private GameObject my_camera;
	private gg_s my_gg_s;
	/// <summary>
	/// Current attack mode, 0 to 4, advanced by one when a mode finishes and wrapped from 4 back to
	/// 0.
	/// </summary>
	private int mode;
	/// <summary>
	/// Frames since the current mode began; mode 0 also jumps it back from 250 to 170 to repeat its
	/// sweep.
	/// </summary>
	private int step;
	private int bullet_rel;
	private gameplay_gui_s gui;
	/// <summary>
	/// Layout: [0..2] target x, y, z; [3] and [4] starting y and z distances, rounded up; [5] and
	/// [6] current y and z speeds; [7] per-call acceleration.
	/// </summary>
	private float[] smooth_move_vars = new float[10];
	public GameObject bonus;
	private int bonus_rel;
	private bonus_base_s bonus_s;
	private float speed;
	private int rocket_z = -100;
	private int damage_rel;
	public GameObject end;
	private float y;
	private gg_s gg;
	private float rot;
	private int rel;
	public GameObject cannon_up;
	public GameObject cannon_middle;
	public GameObject cannon_down;
	public GameObject cannon_rocket;
	public GameObject bullet;
	private enemy_bullet_s bullet_s;
	public GameObject electro_ball;
	private boss7_electro_ball_s electro_ball_s;
	public GameObject laser;
	private boss4_laser_red_s boss4_laser_red;
	private int bullet_rel2;
	private float angle;
	private float cannon_up_rot;
	private int mode0_count;
	public GameObject gate;
	public GameObject enemy18;
	private enemy18_s enemy18_s;
	public GameObject rocket;
	private boss5_rocket_s rocket_s;
	/// <summary>
	/// A value of 1 lets the mode run; the hp thresholds in Update set it to 0, and a mode at 0 is
	/// skipped in the same frame.
	/// </summary>
	private int mode0_enabled = 1;
	private int mode1_enabled = 1;
	private int mode2_enabled = 1;
	private int mode3_enabled = 1;
	private int mode4_enabled = 1;
	public GameObject exp_extend;
	private int quake_step;
	public GameObject flare;
	public GameObject exp;
	private GameObject my_plane;
	/// <summary>
	/// Extra z offset during the first 70 frames, lowered by 3 while positive: 100, 97, ..., 1,
	/// then -2, where it stays.
	/// </summary>
	private float bias = 100;
	public GameObject sound_shot;
	public GameObject sound_rocket;
	public GameObject sound_laser;
	public GameObject sound_laser_shot;

	public virtual void Start()
	{
		// Find looks objects up by name, so gui_drawer, camera, gg and plane1 must exist when this
		// boss is created.
		gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
		gui.show_boss_hp = 1;
		my_camera = GameObject.Find("camera");
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		// The second renderer's material becomes the one that flashing restores to every renderer,
		// so the boss needs at least two child renderers.
		self_mat = ((Renderer)renderers[1]).renderer.material;
		smooth_move_target(new Vector3(0, my_camera.transform.position.y - 10, my_camera.transform.position.z + 110), 0.005f);
		// Adds one to the enemy_created counter on the gg_s component.
		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
		my_plane = GameObject.Find("plane1");
	}

	public virtual void Update()
	{
		Vector3 position;
		float bullet_speed = 2.5f;
		bonus_rel++;
		quake_step++;
		// For the first 70 frames the boss slides in from camera z + 85 + bias. After that, on
		// about half the frames it snaps to camera z + 85, and on the rest it keeps its z, which
		// makes it jitter if the camera moves.
		if (quake_step > 70)
		{
			if ((UnityEngine.Random.value > 0.5f))
			{
				position = transform.position;
				position.z = my_camera.transform.position.z + 85;
				transform.position = position;
			}
		}
		else
		{
			if ((bias > 0))
			{
				bias = bias - 3;
			}
			position = transform.position;
			position.z = my_camera.transform.position.z + 85 + bias;
			transform.position = position;
			// During the entrance the scroll value drops by 0.003 per frame and is clamped at 0.
			if ((my_gg_s.scroll > 0))
			{
				my_gg_s.scroll = my_gg_s.scroll - 0.003f;
			}
			if ((my_gg_s.scroll < 0))
			{
				my_gg_s.scroll = 0;
			}
		}
		step++;
		if ((mode == 0))
		{
			// The value grows by 0.1 per frame in mode 0 and falls by 1 in other modes, never
			// below 0. Rotate adds it each frame, so the upper cannon's spin speeds up and then
			// winds down.
			cannon_up_rot = cannon_up_rot + 0.1f;
		}
		else
		{
			cannon_up_rot = cannon_up_rot - 1;
		}
		if ((cannon_up_rot < 0))
		{
			cannon_up_rot = 0;
		}
		cannon_up.transform.Rotate(cannon_up_rot, 0, 0);
		if ((mode != 2))
		{
			// Outside mode 2 the middle cannon eases back to zero rotation, closing 10% of the gap
			// each frame.
			cannon_middle.transform.rotation = Quaternion.Lerp(cannon_middle.transform.rotation, Quaternion.Euler(0, 0, 0), 0.1f);
		}
		if ((mode == 0))
		{
			if ((mode0_enabled == 1))
			{
				// A bonus appears only at step 100, and only once more than 500 frames have passed
				// since Start.
				if ((((step == 100)) && ((bonus_rel > 500))))
				{
					bonus_s = ((GameObject)(UnityEngine.Object.Instantiate(bonus, new Vector3(0, my_camera.transform.position.y, my_camera.transform.position.z + 150), Quaternion.Euler(0, 0, 0)))).GetComponent("bonus_base_s") as bonus_base_s;
					bonus_s.index = 1;
				}
				if ((((step == 100)) || ((step == 140))))
				{
					((GameObject)UnityEngine.Object.Instantiate(sound_shot, Vector3.zero, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", my_gg_s.sound_value);
					// i runs from -2 to 10, giving 13 bullets whose pitch goes from 105 to 285
					// degrees in 15-degree steps, pushed 15 units forward along that heading.
					for (i = -2; (i < 11); i++)
					{
						bullet_s = ((GameObject)(UnityEngine.Object.Instantiate(bullet, cannon_up.transform.position + new Vector3(25, 0, 0), Quaternion.Euler((135 + (i * 15)), 0, 0)))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						bullet_s.my_camera = my_camera;
						bullet_s.transform.Translate((Vector3.forward * 15));
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1, 2, 1);
						bullet_s.speed = (int)bullet_speed;
						bullet_s.size = 10;
					}
				}
				// Between steps 171 and 219, a shot fires every 7th frame, at bullet_rel 7, 14,
				// ..., 49. That is 7 shots sweeping from 216 down to 132 degrees, plus angle.
				if ((((step > 170)) && ((step < 220))))
				{
					bullet_rel++;
					if ((bullet_rel < 70))
					{
						bullet_rel2++;
						if ((bullet_rel2 == 7))
						{
							bullet_rel2 = 0;
							((GameObject)UnityEngine.Object.Instantiate(sound_shot, Vector3.zero, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", my_gg_s.sound_value);
							bullet_s = ((GameObject)(UnityEngine.Object.Instantiate(bullet, cannon_up.transform.position, Quaternion.Euler(230 - (bullet_rel * 2) + angle, 0, 0)))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
							bullet_s.my_camera = my_camera;
							bullet_s.transform.Translate((Vector3.forward * 18));
							bullet_s.my_gg_s = my_gg_s;
							bullet_s.speed = 4;
							bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1, 2, 1);
						}
					}
				}
				// At step 250 the sweep window replays from 170, and mode0_count records each
				// pass. The third pass ends mode 0 in the same frame, so one cycle has two fans
				// and three sweeps.
				if ((step == 250))
				{
					step = 170;
					bullet_rel = 0;
					bullet_rel2 = 0;
					mode0_count++;
				}
				if ((mode0_count == 3))
				{
					step = 0;
					mode++;
					mode0_count = 0;
				}
			}
			else
			{
				// A disabled mode hands over at once. Because the mode checks are separate ifs,
				// the next mode runs in the same frame. If all modes are disabled, mode goes 0 to
				// 4 and back to 0 every frame.
				mode++;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
			}
		}
		if ((mode == 1))
		{
			if ((mode1_enabled == 1))
			{
				// An electro ball fires every 31 frames (the counter resets once it passes 30),
				// aimed at the current gg position, which gives about three per 100-step mode.
				bullet_rel++;
				if ((bullet_rel > 30))
				{
					bullet_rel = 0;
					((GameObject)UnityEngine.Object.Instantiate(sound_laser_shot, Vector3.zero, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", my_gg_s.sound_value);
					electro_ball_s = ((GameObject)(UnityEngine.Object.Instantiate(electro_ball, cannon_down.transform.position, Quaternion.LookRotation(my_gg_s.transform.position - cannon_down.transform.position)))).GetComponent("boss7_electro_ball_s") as boss7_electro_ball_s;
					electro_ball_s.my_gg_s = my_gg_s;
					electro_ball_s.speed = 4.5f;
					electro_ball_s.my_camera = my_camera;
				}
				if ((step == 100))
				{
					step = 0;
					mode++;
				}
			}
			else
			{
				mode++;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
			}
		}
		if ((mode == 2))
		{
			if ((mode2_enabled == 1))
			{
				bullet_rel++;
				// bullet_rel continues from whatever value mode 1 left, and the laser fires only
				// when it equals exactly 90.
				if ((bullet_rel == 90))
				{
					bullet_rel = 0;
					boss4_laser_red = ((GameObject)(UnityEngine.Object.Instantiate(laser, cannon_middle.transform.position, cannon_middle.transform.rotation))).GetComponent("boss4_laser_red_s") as boss4_laser_red_s;
					// Parenting the laser to the middle cannon makes it follow the
					// 0.5-degree-per-frame rotation applied below, about 175 degrees over the 350
					// steps of this mode.
					boss4_laser_red.transform.parent = cannon_middle.transform;
					boss4_laser_red.mode = 1;
					GameObject.Find("back_controller").SendMessage("set_color", "black");
				}
				if ((step == 220))
				{
					((GameObject)UnityEngine.Object.Instantiate(sound_shot, Vector3.zero, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", my_gg_s.sound_value);
					// i runs from -4 to 12, giving a wider fan of 17 bullets from 75 to 315
					// degrees.
					for (i = -4; (i < 13); i++)
					{
						bullet_s = ((GameObject)(UnityEngine.Object.Instantiate(bullet, cannon_up.transform.position + new Vector3(25, 0, 0), Quaternion.Euler((135 + (i * 15)), 0, 0)))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						bullet_s.my_camera = my_camera;
						bullet_s.transform.Translate((Vector3.forward * 15));
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1, 2, 1);
						bullet_s.speed = (int)bullet_speed;
						bullet_s.size = 10;
					}
				}
				cannon_middle.transform.Rotate(0.5f, 0, 0);
				if ((step == 350))
				{
					step = 0;
					mode++;
				}
			}
			else
			{
				mode++;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
			}
		}
		if ((mode == 3))
		{
			if ((mode3_enabled == 1))
			{
				if ((step < 50))
				{
					// For the first 50 steps the gate drops one unit per frame until its local y
					// is no longer above -30.
					if ((gate.transform.localPosition.y > -30))
					{
						var gate_y = gate.transform.localPosition.y - 1;
						var gate_pos = gate.transform.localPosition;
						gate_pos.y = gate_y;
						gate.transform.localPosition = gate_pos;
					}
				}
				if ((((step > 50)) && ((step < 300))))
				{
					bullet_rel++;
					// Between steps 51 and 299 an enemy18 spawns 30 units above the gate every 13
					// frames, about 19 in all, and each one is placed at x = 0.
					if ((bullet_rel > 12))
					{
						bullet_rel = 0;
						this.enemy18_s = ((GameObject)(UnityEngine.Object.Instantiate(enemy18, gate.transform.position + new Vector3(0, 30, 0), Quaternion.Euler(0, 0, 0)))).GetComponent("enemy18_s") as enemy18_s;
						this.enemy18_s.my_gg_s = my_gg_s;
						this.enemy18_s.my_camera = my_camera;
						this.enemy18_s.speed = 2;
						this.enemy18_s.gate = gate;
						position = this.enemy18_s.transform.position;
						position.x = 0;
						this.enemy18_s.transform.position = position;
					}
				}
				if ((step > 300))
				{
					// After step 300 the gate rises one unit per frame until its local y is no
					// longer below -5.
					if ((gate.transform.localPosition.y < -5))
					{
						var gate_y = gate.transform.localPosition.y + 1;
						var gate_pos = gate.transform.localPosition;
						gate_pos.y = gate_y;
						gate.transform.localPosition = gate_pos;
					}
				}
				if ((step == 350))
				{
					step = 0;
					mode++;
				}
			}
			else
			{
				mode++;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
			}
		}
		if ((mode == 4))
		{
			if ((mode4_enabled == 1))
			{
				bullet_rel++;
				// A rocket fires every 21 frames, each with a random random_rot between 0.05 and
				// 0.2. The mode ends at step 201 and returns to mode 0.
				if ((bullet_rel > 20))
				{
					bullet_rel = 0;
					((GameObject)UnityEngine.Object.Instantiate(sound_rocket, Vector3.zero, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", my_gg_s.sound_value);
					rocket_s = ((GameObject)(UnityEngine.Object.Instantiate(rocket, cannon_rocket.transform.position, Quaternion.Euler(180, 0, 0)))).GetComponent("boss5_rocket_s") as boss5_rocket_s;
					rocket_s.my_gg_s = my_gg_s;
					rocket_s.speed = 2;
					rocket_s.random_rot = 0.05f + (UnityEngine.Random.value * 0.15f);
					rocket_s.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				}
				if ((step > 200))
				{
					step = 0;
					mode = 0;
				}
			}
			else
			{
				mode = 0;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
			}
		}
		// Each threshold is handled once, because its flag is then cleared. Crossing several
		// thresholds in one frame handles each of them in this order. The shared counters are
		// reset, but mode is not, so the current mode is skipped on the next check if it was the
		// one disabled.
		if ((hp < 0.5f))
		{
			if ((mode3_enabled == 1))
			{
				// Unlike the cannons, the gate is only hidden and has no "_end" replacement model.
				GameObject.Find("gate").renderer.enabled = false;
				UnityEngine.Object.Instantiate(exp_extend, gate.transform.position, Quaternion.Euler(0, 0, 0));
				((GameObject)(UnityEngine.Object.Instantiate(flare, gate.transform.position + new Vector3(0, 0, -20), Quaternion.Euler(0, 0, 0)))).transform.parent = GameObject.Find("gate").transform;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
				mode3_enabled = 0;
			}
		}
		if ((hp < 0.4f))
		{
			if ((mode1_enabled == 1))
			{
				GameObject.Find("cannon_down_end").renderer.enabled = true;
				((GameObject)cannon_down).renderer.enabled = false;
				UnityEngine.Object.Instantiate(exp_extend, cannon_down.transform.position, Quaternion.Euler(0, 0, 0));
				((GameObject)(UnityEngine.Object.Instantiate(flare, cannon_down.transform.position + new Vector3(0, 0, -20), Quaternion.Euler(0, 0, 0)))).transform.parent = GameObject.Find("cannon_down_end").transform;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
				mode1_enabled = 0;
			}
		}
		if ((hp < 0.3f))
		{
			if ((mode4_enabled == 1))
			{
				GameObject.Find("cannon_rocket_end").renderer.enabled = true;
				((GameObject)cannon_rocket).renderer.enabled = false;
				UnityEngine.Object.Instantiate(exp_extend, cannon_rocket.transform.position, Quaternion.Euler(0, 0, 0));
				((GameObject)(UnityEngine.Object.Instantiate(flare, cannon_rocket.transform.position + new Vector3(0, 0, -20), Quaternion.Euler(0, 0, 0)))).transform.parent = GameObject.Find("cannon_rocket_end").transform;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
				mode4_enabled = 0;
			}
		}
		if ((hp < 0.1f))
		{
			if ((mode2_enabled == 1))
			{
				GameObject.Find("cannon_middle_end").renderer.enabled = true;
				GameObject.Find("cannon_middle_body").renderer.enabled = false;
				UnityEngine.Object.Instantiate(exp_extend, cannon_middle.transform.position, Quaternion.Euler(0, 0, 0));
				((GameObject)(UnityEngine.Object.Instantiate(flare, cannon_middle.transform.position + new Vector3(0, 0, -20), Quaternion.Euler(0, 0, 0)))).transform.parent = GameObject.Find("cannon_middle_end").transform;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
				mode2_enabled = 0;
			}
		}
		if ((hp < 0.05f))
		{
			if ((mode0_enabled == 1))
			{
				GameObject.Find("cannon_up_end").renderer.enabled = true;
				((GameObject)cannon_up).renderer.enabled = false;
				UnityEngine.Object.Instantiate(exp_extend, cannon_up.transform.position, Quaternion.Euler(0, 0, 0));
				((GameObject)(UnityEngine.Object.Instantiate(flare, cannon_up.transform.position, Quaternion.Euler(0, 0, 0)))).transform.parent = GameObject.Find("cannon_up_end").transform;
				step = 0;
				bullet_rel = 0;
				bullet_rel2 = 0;
				mode0_count = 0;
				mode0_enabled = 0;
			}
		}
		verefy_rel++;
		// Hit checks run only every second frame. Because damage_rel also skips every other call,
		// continuous weapon damage lands once every four frames.
		if ((verefy_rel == 2))
		{
			verefy_rel = 0;
			bullets_verefy();
		}
		flashing();
		if ((hp <= 0))
		{
			// Destroy takes effect after this frame, so the rest of Update, including the boss_hp
			// update below, still runs.
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Instantiate(end, transform.position, end.transform.rotation);
			gui.show_boss_hp = 0;
			// Each Find removes one flare clone, so up to five are cleared.
			for (i = 0; (i < 5); i++)
			{
				UnityEngine.Object.Destroy(GameObject.Find("flare_ef(Clone)"));
			}
			((GameObject)(UnityEngine.Object.Instantiate(exp, transform.position + new Vector3(30, 0, 0), Quaternion.Euler(0, 0, 0)))).SendMessage("set_size", 10);
			gui.flash = 1;
		}
		gui.boss_hp = hp;
		position = transform.position;
		// The y position is locked to plane1's y + 40 every frame, which overrides any other
		// vertical movement.
		position.y = my_plane.transform.position.y + 40;
		transform.position = position;
	}

	public virtual void pause()
	{
		// Disabling the component stops Update calls; every counter and mode keeps its value until
		// play re-enables it.
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}

	public virtual void bullets_verefy()
	{
		var distanse_z = default(float);
		var distanse_y = default(float);
		// Every damage amount below is divided by this value, so a larger boss_koeff makes the
		// boss take less damage per hit.
		var del = 20000 * my_gg_s.boss_koeff;
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for (i = 0; (i < all_fire.Length); i++)
		{
			distanse_z = UnityEngine.Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			distanse_y = UnityEngine.Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			// Objects tagged "fire" hit inside |dy| < 97.5 and |dz| < 32. Damage grows by 6 per
			// power_level above a base of 38, and the hit object is sent enemy_collision.
			if ((((distanse_y < (size * 1.5f))) && ((distanse_z < (size / 2)))))
			{
				hp = hp - ((38 + (my_gg_s.power_level * 6)) / del);
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		// weapon_type 3 deals continuous damage while |dy| < 65 and the boss is ahead in z;
		// distance in z is not checked.
		if ((my_gg_s.weapon_type == 3))
		{
			distanse_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if ((distanse_y < size))
			{
				if ((transform.position.z > my_gg_s.transform.position.z))
				{
					damage_rel++;
					if ((damage_rel > 1))
					{
						damage_rel = 0;
						hp = hp - ((10 + (my_gg_s.power_level * 2)) / del);
					}
				}
			}
		}
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i = 0; (i < all_simple_bullets.Length); i++)
		{
			distanse_z = UnityEngine.Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			distanse_y = UnityEngine.Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if ((((distanse_y < size)) && ((distanse_z < (size / 2)))))
			{
				// Simple bullets with an x scale above 1 deal a flat 15, and others deal
				// damage_calc().
				if ((all_simple_bullets[i].transform.localScale.x > 1))
				{
					hp = hp - (15 / del);
				}
				else
				{
					hp = hp - (my_gg_s.damage_calc() / del);
				}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		if ((my_gg_s.weapon_type == 4))
		{
			distanse_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			distanse_z = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			// weapon_type 4 deals continuous damage inside a 97.5 by 97.5 box in y and z.
			if ((((distanse_y < (size * 1.5f))) && ((distanse_z < (size * 1.5f)))))
			{
				damage_rel++;
				if ((damage_rel > 1))
				{
					damage_rel = 0;
					hp = hp - (20 / del);
				}
			}
		}
		// Contact damage to gg applies inside |dy| < 32 and |dz| < 65. Setting invisibility to 40
		// stops this check from hitting again while it stays above 0.
		if ((((my_gg_s.hp > 0)) && ((my_gg_s.invisibility <= 0)) && (((UnityEngine.Object)my_gg_s.kamikaze_aura) == null)))
		{
			distanse_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			distanse_z = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if ((((distanse_y < (size / 2))) && ((distanse_z < size))))
			{
				my_gg_s.hp = my_gg_s.hp - 20;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				my_gg_s.invisibility = 40;
			}
		}
	}

	public virtual void flashing()
	{
		// Any change in hp, including healing, starts a flash.
		if ((pre_hp != hp))
		{
			pre_hp = hp;
			flash = 2;
		}
		if ((flash > 0))
		{
			// On the hit frame every renderer except those named "boss6_ef" turns white and flash
			// drops to 1. On the next call flash reaches 0 and the restore below runs in that same
			// call, so the boss stays white for one frame.
			if ((flash == 2))
			{
				foreach (Component rend in renderers)
				{
					if ((((Renderer)rend).gameObject.name != "boss6_ef"))
					{
						((Renderer)rend).renderer.material = white_mat;
					}
				}
			}
			flash--;
		}
		if ((flash == 0))
		{
			// Setting flash to -1 makes the restore run only once per flash.
			flash = -1;
			foreach (Component rend in renderers)
			{
				if ((((Renderer)rend).gameObject.name != "boss6_ef"))
				{
					((Renderer)rend).renderer.material = self_mat;
				}
			}
		}
	}

	public virtual void hp_down(float value)
	{
		// Lowers hp without a hit-box check; flashing and the threshold checks pick up the change
		// on the next Update.
		hp = hp - value;
	}

	public virtual void smooth_move_target(Vector3 position, float speed)
	{
		smooth_move_vars[0] = position.x;
		smooth_move_vars[1] = position.y;
		smooth_move_vars[2] = position.z;
		// Rounding up means the half-way point used for braking is at least half of the real
		// distance; for example, 20.3 is stored as 21.
		smooth_move_vars[4] = UnityEngine.Mathf.Ceil(UnityEngine.Mathf.Abs(transform.position.z - smooth_move_vars[2]));
		smooth_move_vars[3] = UnityEngine.Mathf.Ceil(UnityEngine.Mathf.Abs(transform.position.y - smooth_move_vars[1]));
		smooth_move_vars[6] = 0;
		smooth_move_vars[5] = 0;
		smooth_move_vars[7] = speed;
	}

	public virtual bool smooth_move_process()
	{
		var complite = false;
		var y_success = 0;
		var z_success = 0;
		// Each axis speeds up by vars[7] per call until the remaining distance falls to half the
		// starting one, then slows down until its speed reaches 0. With distance 20 and
		// acceleration 1, z moves by 1, 2, 3, 4, then 3, 2, 1 and stops.
		var distanse_z = UnityEngine.Mathf.Abs(transform.position.z - smooth_move_vars[2]);
		var distanse_y = UnityEngine.Mathf.Abs(transform.position.y - smooth_move_vars[1]);
		if ((distanse_z > (smooth_move_vars[4] / 2)))
		{
			smooth_move_vars[6] = smooth_move_vars[6] + smooth_move_vars[7];
		}
		else
		{
			smooth_move_vars[6] = smooth_move_vars[6] - smooth_move_vars[7];
			if ((smooth_move_vars[6] <= 0))
			{
				smooth_move_vars[6] = 0;
				z_success = 1;
			}
		}
		if ((distanse_y > (smooth_move_vars[3] / 2)))
		{
			smooth_move_vars[5] = smooth_move_vars[5] + smooth_move_vars[7];
		}
		else
		{
			smooth_move_vars[5] = smooth_move_vars[5] - smooth_move_vars[7];
			if ((smooth_move_vars[5] <= 0))
			{
				smooth_move_vars[5] = 0;
				y_success = 1;
			}
		}
		if ((transform.position.z < smooth_move_vars[2]))
		{
			Vector3 position = transform.position;
			position.z = transform.position.z + smooth_move_vars[6];
			transform.position = position;
		}
		if ((transform.position.z > smooth_move_vars[2]))
		{
			Vector3 position = transform.position;
			position.z = transform.position.z - smooth_move_vars[6];
			transform.position = position;
		}
		if ((transform.position.y < smooth_move_vars[1]))
		{
			Vector3 position = transform.position;
			position.y = transform.position.y + smooth_move_vars[5];
			transform.position = position;
		}
		if ((transform.position.y > smooth_move_vars[1]))
		{
			Vector3 position = transform.position;
			position.y = transform.position.y - smooth_move_vars[5];
			transform.position = position;
		}
		if (((y_success == 1) && (z_success == 1)))
		{
			complite = true;
		}
		// An acceleration of zero counts as done immediately, because the speeds would never
		// change.
		if ((smooth_move_vars[7] == 0))
		{
			complite = true;
		}
		return complite;
	}

	public virtual float smooth_rotate(Vector2 pos1, Vector2 pos2, float rot_speed)
	{
		var dist2 = default(float);
		var pos3 = default(Vector2);
		var pos4 = default(Vector2);
		pos3.x = pos1.x;
		pos3.y = pos1.y;
		pos4.x = pos1.x;
		pos4.y = pos1.y;
		// This is the direction from pos1 toward pos2 turned by 90 degrees. pos5 lies 30 units
		// along it, and pos6 lies 30 units along rot + 180.
		var angl2 = (((UnityEngine.Mathf.Atan2(pos2.x - pos1.x, pos2.y - pos1.y) * 57.29577951308232f) + 90) * Mathf.Deg2Rad);
		var pos5 = default(Vector2);
		pos5.x = pos1.x;
		pos5.y = pos1.y;
		pos5.x = pos5.x - (UnityEngine.Mathf.Cos(angl2) * 30);
		pos5.y = pos5.y + (UnityEngine.Mathf.Sin(angl2) * 30);
		// pos3 and pos4 are probe points 10 units from pos1 at rot + 10 and rot - 10 degrees; the
		// probe nearer to pos2 decides which way to turn.
		dist2 = ((rot + 10) * Mathf.Deg2Rad);
		pos3.x = pos3.x - (UnityEngine.Mathf.Cos(dist2) * 10);
		pos3.y = pos3.y + (UnityEngine.Mathf.Sin(dist2) * 10);
		dist2 = ((rot - 10) * Mathf.Deg2Rad);
		pos4.x = pos4.x - (UnityEngine.Mathf.Cos(dist2) * 10);
		pos4.y = pos4.y + (UnityEngine.Mathf.Sin(dist2) * 10);
		var pos6 = default(Vector2);
		pos6.x = pos1.x;
		pos6.y = pos1.y;
		dist2 = ((rot + 180) * Mathf.Deg2Rad);
		pos6.x = pos6.x - (UnityEngine.Mathf.Cos(dist2) * 30);
		pos6.y = pos6.y + (UnityEngine.Mathf.Sin(dist2) * 30);
		var dist1 = UnityEngine.Vector2.Distance(pos3, new Vector2(pos2.x, pos2.y));
		var dist3 = UnityEngine.Vector2.Distance(pos4, new Vector2(pos2.x, pos2.y));
		if ((dist1 > dist3))
		{
			// The turn step is the gap between pos5 and pos6 divided by rot_speed, so the step is
			// larger when far off target and smaller when nearly aligned. Equal probe distances
			// leave rot unchanged.
			rot = rot + (UnityEngine.Vector2.Distance(pos5, pos6) / rot_speed);
		}
		if ((dist1 < dist3))
		{
			rot = rot - (UnityEngine.Vector2.Distance(pos5, pos6) / rot_speed);
		}
		return rot;
	}

	public virtual void Main()
	{
	}
}
