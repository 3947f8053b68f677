/*
 * Drives a boss through a repeating three-mode cycle, with step counting Update calls in the
 * current mode. Mode 1 glides to random spots ahead of the camera while the cannon tilts and fires
 * aimed bursts. Mode 2 swings the ram, shakes, lunges at where my_gg_s was and glides back, and
 * after the second lunge hands over to mode 3. Mode 3 wanders widely while firing aimed shots or
 * six-bullet fans, then returns to mode 1. All gliding goes through smooth_move_target and
 * smooth_move_process, which share the goal and per-axis speeds in smooth_move_vars. Every second
 * frame bullets_verefy turns hits into hp loss, flashing shows each hp change, and zero hp
 * destroys the boss and spawns end.
 */
using System;

[Serializable]
public class boss2_s : UnityEngine.MonoBehaviour
{
	private int i;
	private UnityEngine.GameObject[] all_bullets;
	private UnityEngine.GameObject[] all_electro;
	private UnityEngine.GameObject[] all_lasers;
	private UnityEngine.GameObject[] all_simple_bullets;
	private UnityEngine.GameObject[] all_fire;
	private int size = 23;
	public float hp = 10;
	private int under_electro;
	private int verefy_rel;
	public UnityEngine.Material white_mat;
	private UnityEngine.Material self_mat;
	private UnityEngine.Component[] renderers;
	private UnityEngine.Renderer curr_rend;
	private int flash;
	private float pre_hp;
	private float grave;
	private float up_power;
	public float start_y;
	private UnityEngine.GameObject my_camera;
	private gg_s my_gg_s;
	private int mode = 1;
	private int step;
	private UnityEngine.GameObject cannon_point;
	public UnityEngine.GameObject cannon;
	public UnityEngine.GameObject bullet;
	public UnityEngine.GameObject ram;
	private float to_y;
	private boss1_rocket_s rocket_s;
	private enemy_bullet_s bullet_s;
	private int bullet_rel;
	private gameplay_gui_s gui;
	private float[] smooth_move_vars = new float[10];
	private float rot;
	private UnityEngine.Vector3 target;
	private int ram_counter;
	private int angle;
	public UnityEngine.GameObject bonus;
	public int bonus_rel;
	private bonus_base_s bonus_s;
	private int damage_rel;
	public UnityEngine.GameObject end;
	public UnityEngine.GameObject sound_shot;
	
	public virtual void Start()
	{
		// Scene objects are looked up by name once; Update and bullets_verefy use gui, my_camera
		// and my_gg_s every frame, so all three must exist when the boss spawns.
		gui = ((gameplay_gui_s)UnityEngine.GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s"));
		gui.show_boss_hp = 1;
		my_camera = UnityEngine.GameObject.Find("camera");
		my_gg_s = ((gg_s)UnityEngine.GameObject.Find("gg").GetComponent("gg_s"));
		// Seeding pre_hp with the starting hp keeps flashing from treating the first frame as a
		// hit.
		pre_hp = this.hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
		// The first child renderer's material is kept as the normal look that flashing puts back
		// after the white flash.
		self_mat = renderers[0].renderer.material;
		// Together these three assignments place the boss at x 0, level with the camera in y and
		// 180 units ahead of it in z.
		this.transform.position = new UnityEngine.Vector3(0, this.transform.position.y, this.transform.position.z);
		this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.my_camera.transform.position.y, this.transform.position.z);
		this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.my_camera.transform.position.z + 180);
		cannon_point = UnityEngine.GameObject.Find("cannon_point");
		this.my_gg_s.enemy_created = this.my_gg_s.enemy_created + 1;
		this.audio.volume = this.my_gg_s.sound_value;
	}
	
	public virtual void Update()
	{
		// Used only for the mode 3 fan bullets, where the int cast truncates 2.5 to a speed of 2.
		float bullet_speed = 2.5f;
		if (mode == 1)
		{
			// True once the previous glide has settled, or when no acceleration is set as on the
			// first frame, so a new goal is picked: y within 20 of the camera, z 70 to 100 ahead.
			if (this.smooth_move_process())
			{
				this.smooth_move_target(new UnityEngine.Vector3(0, this.my_camera.transform.position.y - 20 + UnityEngine.Random.value * 40, this.my_camera.transform.position.z + 70 + UnityEngine.Random.value * 30), 0.005f);
			}
			// rot is a per-frame turn passed to Rotate below, so the cannon keeps turning while it
			// is nonzero. From frame 131 to 299 the rate ramps by -0.15 to -10, and firing runs
			// only once it gets there.
			if (step > 130 && step < 300)
			{
				if (rot > -10)
				{
					rot -= 0.15f;
				}
				if (rot <= -10)
				{
					bullet_rel++;
					// bullet_rel cycles 1 to 40, giving three shots per cycle at counts 10, 15 and
					// 20, each aimed from the cannon at my_gg_s's current position.
					if (bullet_rel == 10 || bullet_rel == 15 || bullet_rel == 20)
					{
						((UnityEngine.GameObject) UnityEngine.Object.Instantiate(sound_shot, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", this.my_gg_s.sound_value);
						bullet_s = ((enemy_bullet_s)((UnityEngine.GameObject) UnityEngine.Object.Instantiate(bullet, this.cannon.transform.position, UnityEngine.Quaternion.LookRotation(this.my_gg_s.transform.position - this.cannon.transform.position))).GetComponent("enemy_bullet_s"));
						bullet_s.my_camera = this.my_camera;
						bullet_s.my_gg_s = this.my_gg_s;
						bullet_s.transform.localScale = bullet_s.transform.localScale + new UnityEngine.Vector3(1, 3, 1);
						bullet_s.speed = 4;
					}
					if (bullet_rel == 40)
					{
						bullet_rel = 0;
					}
				}
			}
			// After frame 300 the tilt rate eases back by 0.3 per frame; once it reaches zero the
			// boss enters mode 2 with step restarted.
			if (step > 300)
			{
				if (rot < 0)
				{
					rot += 0.3f;
				}
				if (rot >= 0)
				{
					rot = 0;
					mode = 2;
					step = 0;
				}
			}
			this.cannon.transform.Rotate(rot, 0, 0);
		}
		if (mode == 2)
		{
			// The ram's turn rate ramps by 0.4 per frame up to 18, and the ram spins only during
			// the first 150 frames of the mode.
			if (rot < 18)
			{
				rot += 0.4f;
			}
			if (step < 150)
			{
				this.ram.transform.Rotate(rot, 0, 0);
			}
			if (rot >= 18)
			{
				// Each of frames 31 to 69 shifts the boss by -1 to +1 in y and z, a shake before
				// the lunge.
				if (step > 30 && step < 70)
				{
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y - 1, this.transform.position.z);
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + UnityEngine.Random.value * 2, this.transform.position.z);
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 1);
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + UnityEngine.Random.value * 2);
				}
				if (step == 70)
				{
					// The target is sampled once, so the lunge heads for where my_gg_s was at
					// frame 70, not where it moves afterwards.
					target = this.my_gg_s.transform.position;
				}
				if (step > 70 && step < 100)
				{
					// Each frame closes 1/20 of the remaining z and y gap; over the 29 frames
					// about (19/20)^29, roughly 23%, of the starting gap is left.
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - (this.transform.position.z - target.z) / 20);
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y - (this.transform.position.y - target.y) / 20, this.transform.position.z);
				}
				if (step == 100)
				{
					// Sets the return glide to a spot 90 to 100 ahead of the camera and counts the
					// lunge; from here the ram also eases back toward rotation (-90, 90, 0).
					this.smooth_move_target(new UnityEngine.Vector3(0, this.my_camera.transform.position.y - 10 + UnityEngine.Random.value * 20, this.my_camera.transform.position.z + 90 + UnityEngine.Random.value * 10), 0.01f);
					ram_counter++;
				}
				if (step >= 100)
				{
					this.ram.transform.rotation = UnityEngine.Quaternion.Lerp(this.ram.transform.rotation, UnityEngine.Quaternion.Euler(-90, 90, 0), 0.02f);
					// When the return glide ends, step and rot reset so the sequence replays; the
					// second completed lunge switches to mode 3.
					if (this.smooth_move_process())
					{
						step = 0;
						rot = 0;
						if (ram_counter == 2)
						{
							mode = 3;
						}
					}
				}
			}
		}
		if (mode == 3)
		{
			// Each glide that ends by frame 200 is followed by a wide random one: y within 50 of
			// the camera and z from 120 behind to 120 ahead. The first glide ending after frame
			// 200 returns to mode 1, and step is set to -1 so the increment at the end of Update
			// makes it 0.
			if (this.smooth_move_process())
			{
				if (step > 200)
				{
					rot = 0;
					step = -1;
					mode = 1;
					bullet_rel = 0;
					ram_counter = 0;
				}
				else
				{
					if (step > 200)
					{
						this.smooth_move_target(new UnityEngine.Vector3(0, this.my_camera.transform.position.y - 20 + UnityEngine.Random.value * 40, this.my_camera.transform.position.z + 70 + UnityEngine.Random.value * 30), 0.005f);
					}
					else
					{
						this.smooth_move_target(new UnityEngine.Vector3(0, this.my_camera.transform.position.y - 50 + UnityEngine.Random.value * 100, this.my_camera.transform.position.z - 120 + UnityEngine.Random.value * 240), 0.005f);
					}
				}
			}
			// The tilt rate ramps to -15 and stays there, so the cannon keeps turning through this
			// mode while firing.
			if (rot > -15)
			{
				rot -= 0.15f;
			}
			this.cannon.transform.Rotate(rot, 0, 0);
			if (rot <= -15)
			{
				bullet_rel++;
				// Per 60-frame cycle, at counts 10, 15 and 20 a draw above 0.4 fires one shot
				// aimed along the line from the boss's own position to my_gg_s and pushed 10 units
				// forward; otherwise a fan fires.
				if (bullet_rel == 10 || bullet_rel == 15 || bullet_rel == 20)
				{
					if (UnityEngine.Random.value > 0.4f)
					{
						((UnityEngine.GameObject) UnityEngine.Object.Instantiate(sound_shot, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", this.my_gg_s.sound_value);
						bullet_s = ((enemy_bullet_s)((UnityEngine.GameObject) UnityEngine.Object.Instantiate(bullet, this.cannon.transform.position, UnityEngine.Quaternion.LookRotation(this.my_gg_s.transform.position - this.transform.position))).GetComponent("enemy_bullet_s"));
						bullet_s.my_camera = my_camera;
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.localScale = bullet_s.transform.localScale + new UnityEngine.Vector3(1, 3, 1);
						bullet_s.speed = 3;
						bullet_s.transform.Translate(UnityEngine.Vector3.forward * 10);
					}
					else
					{
						// The fan's six bullets sit at x angles -60, -40, -20, 0, 20 and 40, all
						// turned by 180 when the boss's z is beyond my_gg_s's, and each bullet
						// spawns its own shot sound.
						for (int i = 0; i < 6; i++)
						{
							angle = -60;
							angle += i * 20;
							if (this.transform.position.z > my_gg_s.transform.position.z)
							{
								angle += 180;
							}
							bullet_s = ((enemy_bullet_s)((UnityEngine.GameObject) UnityEngine.Object.Instantiate(bullet, cannon.transform.position, UnityEngine.Quaternion.Euler(angle, 0, 0))).GetComponent("enemy_bullet_s"));
							bullet_s.my_camera = my_camera;
							bullet_s.my_gg_s = my_gg_s;
							bullet_s.transform.localScale = bullet_s.transform.localScale + new UnityEngine.Vector3(1, 1, 1);
							bullet_s.speed = (int) bullet_speed;
							bullet_s.transform.Translate(UnityEngine.Vector3.forward * 10);
							((UnityEngine.GameObject) UnityEngine.Object.Instantiate(sound_shot, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", this.my_gg_s.sound_value);
						}
					}
				}
				if (bullet_rel == 60)
				{
					bullet_rel = 0;
				}
			}
		}
		// step counts frames in every mode, and bullets_verefy runs only on every second Update
		// call.
		this.step++;
		this.verefy_rel++;
		if (verefy_rel == 2)
		{
			verefy_rel = 0;
			this.bullets_verefy();
		}
		this.flashing();
		// Unity removes the object at the end of this frame, so the lines below still run once
		// more; the boss hp bar is hidden and end spawns where the boss stood.
		if (hp <= 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
			gui.show_boss_hp = 0;
			UnityEngine.Object.Instantiate(end, this.transform.position, this.transform.rotation);
		}
		gui.boss_hp = hp;
		// Every 1000 frames a bonus appears at x 0, 150 ahead of the camera, with index 1 or 2 on
		// a coin flip.
		bonus_rel++;
		if (bonus_rel == 1000)
		{
			bonus_rel = 0;
			if (UnityEngine.Random.value > 0.5f)
			{
				bonus_s = ((bonus_base_s)((UnityEngine.GameObject) UnityEngine.Object.Instantiate(bonus, new UnityEngine.Vector3(0, this.my_camera.transform.position.y, this.my_camera.transform.position.z + 150), UnityEngine.Quaternion.Euler(0, 0, 0))).GetComponent("bonus_base_s"));
				bonus_s.index = 1;
			}
			else
			{
				bonus_s = ((bonus_base_s)((UnityEngine.GameObject) UnityEngine.Object.Instantiate(bonus, new UnityEngine.Vector3(0, this.my_camera.transform.position.y, this.my_camera.transform.position.z + 150), UnityEngine.Quaternion.Euler(0, 0, 0))).GetComponent("bonus_base_s"));
				bonus_s.index = 2;
			}
		}
	}
	
	/// <summary>
	/// Disabling the component stops Update, freezing every frame counter until play re-enables it.
	/// </summary>
	public virtual void pause()
	{
		this.enabled = false;
	}
	
	public virtual void play()
	{
		this.enabled = true;
	}
	
	/// <summary>
	/// Hits are tested with y and z distance boxes around the boss sized from size (23), and every
	/// amount is divided by damage. Example: boss_koeff 1 gives damage 4000, so a fire hit at
	/// power_level 0 removes 38 / 4000 = 0.0095 of the 10 hp.
	/// </summary>
	public virtual void bullets_verefy()
	{
		float dy;
		float dz;
		float damage = 4000 * my_gg_s.boss_koeff;
		// Fire objects hit within 34.5 units (1.5 × 23) on both axes, deal 38 plus 6 per
		// power_level, and are each sent enemy_collision.
		all_fire = UnityEngine.GameObject.FindGameObjectsWithTag("fire");
		i = 0;
		while (i < all_fire.Length)
		{
			dz = UnityEngine.Mathf.Abs(this.transform.position.z - all_fire[i].transform.position.z);
			dy = UnityEngine.Mathf.Abs(this.transform.position.y - all_fire[i].transform.position.y);
			if (dy < size * 1.5f && dz < size * 1.5f)
			{
				hp -= (38 + my_gg_s.power_level * 6) / damage;
				all_fire[i].SendMessage("enemy_collision");
			}
			i++;
		}
		// With weapon_type 3, my_gg_s within 23 units in y and at a lower z than the boss deals 10
		// plus 2 per power_level on every second check, since damage_rel must exceed 1. damage_rel
		// is shared with the weapon_type 4 branch, but only one of them runs in a call.
		if (my_gg_s.weapon_type == 3)
		{
			dy = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - this.transform.position.y);
			if (dy < size)
			{
				if (this.transform.position.z > my_gg_s.transform.position.z)
				{
					damage_rel++;
					if (damage_rel > 1)
					{
						damage_rel = 0;
						hp -= (10 + my_gg_s.power_level * 2) / damage;
					}
				}
			}
		}
		// Simple bullets use the tighter 23-unit box; those scaled above 1 in x deal a flat 10,
		// the rest whatever damage_calc returns.
		all_simple_bullets = UnityEngine.GameObject.FindGameObjectsWithTag("simple_bullet");
		i = 0;
		while (i < all_simple_bullets.Length)
		{
			dz = UnityEngine.Mathf.Abs(this.transform.position.z - all_simple_bullets[i].transform.position.z);
			dy = UnityEngine.Mathf.Abs(this.transform.position.y - all_simple_bullets[i].transform.position.y);
			if (dy < size && dz < size)
			{
				if (all_simple_bullets[i].transform.localScale.x > 1)
				{
					hp -= 10 / damage;
				}
				else
				{
					hp -= my_gg_s.damage_calc() / damage;
				}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
			i++;
		}
		// With weapon_type 4, my_gg_s itself within 34.5 units on both axes deals a flat 20 on
		// every second check.
		if (my_gg_s.weapon_type == 4)
		{
			dy = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - this.transform.position.y);
			dz = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - this.transform.position.z);
			if (dy < size * 1.5f)
			{
				if (dz < size * 1.5f)
				{
					damage_rel++;
					if (damage_rel > 1)
					{
						damage_rel = 0;
						hp -= 20 / damage;
					}
				}
			}
		}
		// Contact harms my_gg_s only while its hp is positive, invisibility is not above zero and
		// kamikaze_aura is null, within 34.5 in y and 57.5 (2.5 × 23) in z. Setting invisibility
		// to 40 makes this check skip while it stays above zero.
		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
		{
			dy = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - this.transform.position.y);
			dz = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - this.transform.position.z);
			if (dy < size * 1.5f)
			{
				if (dz < size * 2.5f)
				{
					my_gg_s.hp = my_gg_s.hp - 20;
					my_gg_s.screen_x = my_gg_s.screen_x - 20;
					my_gg_s.invisibility = 40;
				}
			}
		}
	}
	
	public virtual void flashing()
	{
		// A change in hp sets flash to 2, which swaps every renderer except boss2_ef to white_mat;
		// the next frame counts down to 0 and restores self_mat, so the flash lasts one frame.
		// Parking at -1 runs the restore once, and since flash starts at 0 the first frame also
		// restores self_mat everywhere.
		if (pre_hp != hp)
		{
			pre_hp = hp;
			flash = 2;
		}
		if (flash > 0)
		{
			if (flash == 2)
			{
				foreach (UnityEngine.Component rend in renderers)
				{
					if (rend.gameObject.name != "boss2_ef")
					{
						rend.renderer.material = white_mat;
					}
				}
			}
			flash--;
		}
		if (flash == 0)
		{
			flash = -1;
			foreach (UnityEngine.Component rend in renderers)
			{
				if (rend.gameObject.name != "boss2_ef")
				{
					rend.renderer.material = self_mat;
				}
			}
		}
	}
	
	/// <summary>
	/// Lowers hp from outside; flashing and the death check in Update react on the next frame.
	/// </summary>
	public virtual void hp_down(float value)
	{
		hp = hp - value;
	}
	
	/// <summary>
	/// Slots 0 to 2 hold the goal, 3 and 4 the starting y and z distances rounded up, 5 and 6 the y
	/// and z speeds reset to 0, and 7 the acceleration; x is stored but never moved.
	/// </summary>
	public virtual void smooth_move_target(UnityEngine.Vector3 position, float speed)
	{
		smooth_move_vars[0] = position.x;
		smooth_move_vars[1] = position.y;
		smooth_move_vars[2] = position.z;
		smooth_move_vars[4] = UnityEngine.Mathf.Ceil(UnityEngine.Mathf.Abs(this.transform.position.z - smooth_move_vars[2]));
		smooth_move_vars[3] = UnityEngine.Mathf.Ceil(UnityEngine.Mathf.Abs(this.transform.position.y - smooth_move_vars[1]));
		smooth_move_vars[6] = 0;
		smooth_move_vars[5] = 0;
		smooth_move_vars[7] = speed;
	}
	
	/// <summary>
	/// Each axis gains the acceleration in speed per frame while farther than half its starting
	/// distance and loses it afterwards, so speed peaks near the midpoint. An axis is done only
	/// when its speed falls to zero. At 0.005, 100 accelerating frames give 0.5 units per frame.
	/// </summary>
	public virtual bool smooth_move_process()
	{
		bool result = false;
		int ok_y = 0;
		int ok_z = 0;
		float dz = UnityEngine.Mathf.Abs(this.transform.position.z - smooth_move_vars[2]);
		float dy = UnityEngine.Mathf.Abs(this.transform.position.y - smooth_move_vars[1]);
		// An axis whose starting distance was 0 goes straight to braking, so its speed stays 0 and
		// it counts as done at once.
		if (dz > smooth_move_vars[4] / 2)
		{
			smooth_move_vars[6] = smooth_move_vars[6] + smooth_move_vars[7];
		}
		else
		{
			smooth_move_vars[6] = smooth_move_vars[6] - smooth_move_vars[7];
			if (smooth_move_vars[6] <= 0)
			{
				smooth_move_vars[6] = 0;
				ok_z = 1;
			}
		}
		if (dy > smooth_move_vars[3] / 2)
		{
			smooth_move_vars[5] = smooth_move_vars[5] + smooth_move_vars[7];
		}
		else
		{
			smooth_move_vars[5] = smooth_move_vars[5] - smooth_move_vars[7];
			if (smooth_move_vars[5] <= 0)
			{
				smooth_move_vars[5] = 0;
				ok_y = 1;
			}
		}
		// Direction is chosen from which side of the goal the boss is on each frame, so any
		// overshoot is followed by movement back toward it.
		if (this.transform.position.z < smooth_move_vars[2])
		{
			this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + smooth_move_vars[6]);
		}
		if (this.transform.position.z > smooth_move_vars[2])
		{
			this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - smooth_move_vars[6]);
		}
		if (this.transform.position.y < smooth_move_vars[1])
		{
			this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + smooth_move_vars[5], this.transform.position.z);
		}
		if (this.transform.position.y > smooth_move_vars[1])
		{
			this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y - smooth_move_vars[5], this.transform.position.z);
		}
		if (ok_y == 1 && ok_z == 1)
		{
			result = true;
		}
		// A zero acceleration counts as finished, so with the all-zero smooth_move_vars before the
		// first target Update picks a goal straight away.
		if (smooth_move_vars[7] == 0)
		{
			result = true;
		}
		return result;
	}
	public virtual void Main()
	{
	}
}
