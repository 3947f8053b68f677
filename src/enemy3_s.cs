/*
 * Runs a turret enemy that eases in ahead of the camera, turns its cannon toward the player object
 * my_gg_s, fires three-bullet spreads, and backs away after 250 frames. Each frame Update scales
 * hp by difficulty on the first frame, moves and aims, fires on the bullet_rel counter, and runs
 * bullets_verefy every second frame to take damage from player shots and ramming. It then calls
 * flashing to show hits and handles death. gg_s supplies difficulty factors, weapon state and
 * damage, and receives the created and missed counts.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enemy3_s : MonoBehaviour
{
	public gg_s my_gg_s;

	private int i;

	private GameObject[] all_bullets;

	private GameObject[] all_electro;

	private GameObject[] all_lasers;

	private GameObject[] all_simple_bullets;

	private GameObject[] all_fire;

	private int size;

	/// <summary>
	/// Starts at 10 from the constructor; on the first Update it is multiplied by the difficulty
	/// factor for gg_s.diff 1, 2 or 3, and any other diff leaves it unscaled.
	/// </summary>
	public float hp;

	private int under_electro;

	private GameObject my_net;

	public GameObject electro_net;

	/// <summary>
	/// Counts 1, 2, then resets, so hit checks run on every second frame.
	/// </summary>
	private int verefy_rel;

	public GameObject cannon;

	public Material white_mat;

	private Material self_mat;

	private Component[] renderers;

	private Renderer curr_rend;

	private int flash;

	private float pre_hp;

	public GameObject bonus;

	public GameObject bullet;

	public GameObject bullet_point;

	private enemy_bullet_s bullet_s;

	public GameObject my_camera;

	/// <summary>
	/// Starts at 70, so the first volley comes 51 frames after spawn and later ones every 121
	/// frames.
	/// </summary>
	private int bullet_rel;

	private float angle;

	private int step;

	public GameObject exp;

	/// <summary>
	/// Registers with gg_s and caches the renderers and base material that flashing swaps.
	/// </summary>
	public virtual void Start()
	{
		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		// The first child renderer's material is the one restored to every renderer after a hit
		// flash.
		self_mat = renderers[0].renderer.material;
		// Parenting the muzzle to the cannon makes it follow the cannon's rotation, so shots leave
		// from the turned barrel.
		bullet_point.transform.parent = cannon.transform;
	}

	public virtual void Update()
	{
		if (step == 0)
		{
			if (my_gg_s.diff == 1)
			{
				hp *= my_gg_s.easy_koeff;
			}
			if (my_gg_s.diff == 2)
			{
				hp *= my_gg_s.norm_koeff;
			}
			if (my_gg_s.diff == 3)
			{
				hp *= my_gg_s.hard_koeff;
			}
		}
		// Atan2 of the z and y offsets gives the direction to the player in the y-z plane, and the
		// factor converts radians to degrees for Euler.
		angle = Mathf.Atan2(transform.position.z - my_gg_s.transform.position.z, transform.position.y - my_gg_s.transform.position.y);
		angle *= 57.29578f;
		cannon.transform.rotation = Quaternion.Euler(angle, 0, 0);
		// Closes 1/40 of the excess beyond camera z + 70 per frame: 150 ahead of the camera is 80
		// excess, so it moves 2 this frame and less each frame after.
		if (transform.position.z > my_camera.transform.position.z + 70)
		{
			Vector3 position = transform.position;
			position.z = transform.position.z - (transform.position.z - my_camera.transform.position.z - 70) / 40;
			transform.position = position;
		}
		step++;
		// After 250 frames it moves 2 backwards per frame and is removed 130 behind the camera,
		// counting as a miss rather than a kill.
		if (step > 250)
		{
			Vector3 position = transform.position;
			position.z = transform.position.z - 2;
			transform.position = position;
			if (transform.position.z < my_camera.transform.position.z - 130)
			{
				UnityEngine.Object.Destroy(gameObject);
				my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
			}
		}
		bullet_rel++;
		if (bullet_rel > 120)
		{
			bullet_rel = 0;
			// Three bullets share the aim toward the player; the second and third are turned +25
			// and -25 degrees about x to make a fan.
			bullet_s = ((GameObject)UnityEngine.Object.Instantiate(bullet, bullet_point.transform.position, Quaternion.LookRotation(my_gg_s.transform.position - cannon.transform.position))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
			bullet_s = ((GameObject)UnityEngine.Object.Instantiate(bullet, bullet_point.transform.position, Quaternion.LookRotation(my_gg_s.transform.position - cannon.transform.position))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.transform.Rotate(25, 0, 0);
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
			bullet_s = ((GameObject)UnityEngine.Object.Instantiate(bullet, bullet_point.transform.position, Quaternion.LookRotation(my_gg_s.transform.position - cannon.transform.position))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.transform.Rotate(-25, 0, 0);
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
		}
		verefy_rel++;
		if (verefy_rel == 2)
		{
			verefy_rel = 0;
			bullets_verefy();
		}
		flashing();
		if (my_net != null)
		{
			hp -= 0.3f;
		}
		// Death spawns an explosion offset 30 on x and sized from this enemy's x scale, drops a
		// bonus with 20% chance (value above 0.8), and sets the screen quake.
		if (hp <= 0)
		{
			((GameObject)UnityEngine.Object.Instantiate(exp, transform.position + new Vector3(30, 0, 0), Quaternion.Euler(0, 0, 0))).SendMessage("set_size", transform.localScale.x);
			if (UnityEngine.Random.value > 0.8f)
			{
				UnityEngine.Object.Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
			}
			my_gg_s.quake = 5;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Disabling the component stops Unity calling Update, which freezes movement, firing and hit
	/// checks until play.
	/// </summary>
	public virtual void pause()
	{
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}

	/// <summary>
	/// Hit boxes are compared on y and z only. For size 34, a fire shot within 51 on y and 34 on z
	/// costs 10 + 2 × power_level.
	/// </summary>
	public virtual void bullets_verefy()
	{
		float inp_x = 0;
		float inp_y = 0;
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		i = 0;
		for (i = 0; i < Extensions.get_length(all_fire); i++)
		{
			inp_y = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			inp_x = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			if (inp_x < size * 1.5f && inp_y < size)
			{
				hp -= 10 + my_gg_s.power_level * 2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		// Weapon type 3 hits anything within size on y that is ahead of the player on z, with a
		// 50% chance per check.
		if (my_gg_s.weapon_type == 3)
		{
			inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (inp_x < size && transform.position.z > my_gg_s.transform.position.z && UnityEngine.Random.value > 0.5f)
			{
				hp -= 7 + my_gg_s.power_level;
			}
		}
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		i = 0;
		while (i < Extensions.get_length(all_simple_bullets))
		{
			inp_y = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			inp_x = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if (!(inp_x >= size) && !(inp_y >= size))
			{
				// Simple bullets scaled above 1 on x deal a flat 10; others use the player's
				// damage_calc.
				if (all_simple_bullets[i].transform.localScale.x > 1)
				{
					hp -= 10;
				}
				else
				{
					hp -= my_gg_s.damage_calc();
				}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
			i++;
		}
		// Weapon type 4 damages only enemies within size of the player itself, 20 at a 50% chance
		// per check.
		if (my_gg_s.weapon_type == 4)
		{
			inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (inp_x < size && inp_y < size && UnityEngine.Random.value > 0.5f)
			{
				hp -= 20;
			}
		}
		// Ramming applies only while the player is alive, not invisible and without a kamikaze
		// aura; a hit costs the player 20 hp and 20 screen_x, costs this enemy 50, and sets 40
		// frames of invisibility so the next checks do not repeat it.
		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
		{
			inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (inp_x < size && inp_y < size)
			{
				my_gg_s.hp = my_gg_s.hp - 20;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}

	public virtual void flashing()
	{
		// Any hp change since the last frame restarts the flash at 3.
		if (pre_hp != hp)
		{
			pre_hp = hp;
			flash = 3;
		}
		if (flash > 0)
		{
			// White is applied once, when the flash starts; the next two frames only count down.
			if (flash == 3)
			{
				foreach (Component component in renderers)
				{
					component.renderer.material = white_mat;
				}
			}
			flash--;
		}
		// Setting -1 makes the material restore run once instead of on every frame.
		if (flash == 0)
		{
			flash = -1;
			foreach (Component component in renderers)
			{
				component.renderer.material = self_mat;
			}
		}
	}

	/// <summary>
	/// Lets other objects deal damage by message; the flash and death follow on the next Update.
	/// </summary>
	public virtual void hp_down(float value)
	{
		hp -= value;
	}

	public virtual void Main()
	{
	}

	public enemy3_s()
	{
		size = 34;
		hp = 10;
		bullet_rel = 70;
	}
}
