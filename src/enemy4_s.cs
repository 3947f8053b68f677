/*
 * Runs a small enemy that tracks the player's height and closes to a set distance ahead of the
 * camera for 300 frames, firing three-shot bursts. It then peels off up or down while spinning and
 * speeding away backwards. Update follows the same per-frame order as the other enemies:
 * difficulty scaling on the first frame, movement, firing, hit checks every second frame through
 * bullets_verefy, flashing, then death. Fire damage and weapon type 3 and 4 ranges differ from the
 * turret's, and death here spawns no quake.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enemy4_s : MonoBehaviour
{
	public gg_s my_gg_s;

	private int i;

	private GameObject[] all_bullets;

	private GameObject[] all_electro;

	private GameObject[] all_lasers;

	private GameObject[] all_simple_bullets;

	private GameObject[] all_fire;

	private int size;

	public float hp;

	private int under_electro;

	private GameObject my_net;

	public GameObject electro_net;

	private int verefy_rel;

	public Material white_mat;

	private Material self_mat;

	private Component[] renderers;

	private Renderer curr_rend;

	/// <summary>
	/// Kept as a float, but it only takes whole values 3 down to -1, so the exact comparisons in
	/// flashing still match.
	/// </summary>
	private float flash;

	private float pre_hp;

	public GameObject bonus;

	public GameObject bullet;

	private enemy_bullet_s bullet_s;

	public GameObject my_camera;

	private int bullet_rel;

	private int step;

	private float speed;

	private float random_vertical;

	/// <summary>
	/// Divisor for both the height tracking and the approach, so it must not be zero; larger values
	/// ease in more slowly.
	/// </summary>
	public float speed_y;

	/// <summary>
	/// Distance ahead of the camera on z where the approach stops.
	/// </summary>
	public float to_z;

	public GameObject exp;

	public virtual void Start()
	{
		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = renderers[0].renderer.material;
		// Picked once per enemy to choose the exit direction after frame 300.
		random_vertical = UnityEngine.Random.value;
	}

	public virtual void Update()
	{
		Vector3 position;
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
		// Eases 4% per frame toward a z tilt, in degrees, equal to the player's height difference,
		// so it banks toward the player.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, my_gg_s.transform.position.y - transform.position.y), 0.04f);
		bullet_rel++;
		// The counter fires at 10, 20 and 30 and wraps at 80, giving three shots per 80 frames.
		if (bullet_rel == 10 || bullet_rel == 20 || bullet_rel == 30)
		{
			// Shots are spawned turned 180 degrees about x and stretched 0.5 on y, aimed back
			// along the track rather than at the player.
			bullet_s = ((GameObject)UnityEngine.Object.Instantiate(bullet, transform.position, Quaternion.Euler(180, 0, 0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			Vector3 scale = bullet_s.transform.localScale;
			scale.y = bullet_s.transform.localScale.y + 0.5f;
			bullet_s.transform.localScale = scale;
		}
		if (bullet_rel == 80)
		{
			bullet_rel = 0;
		}
		step++;
		if (step < 300)
		{
			position = transform.position;
			// Closes 1/speed_y of the height gap each frame: with speed_y 20 and a gap of 40 it
			// moves 2.
			position.y = transform.position.y + (my_gg_s.transform.position.y - transform.position.y) / speed_y;
			transform.position = position;
			if (transform.position.z > my_camera.transform.position.z + to_z)
			{
				position = transform.position;
				position.z = transform.position.z - (transform.position.z - my_camera.transform.position.z - to_z) / speed_y;
				transform.position = position;
			}
		}
		else
		{
			// The exit goes down and spins one way when the roll is above 0.5, otherwise up and
			// the other way.
			if (random_vertical > 0.5f)
			{
				position = transform.position;
				position.y = transform.position.y - 1;
				transform.position = position;
				transform.Rotate(0, 0, speed);
			}
			else
			{
				position = transform.position;
				position.y = transform.position.y + 1;
				transform.position = position;
				transform.Rotate(0, 0, 0 - speed);
			}
			// Backward speed grows by 0.15 per frame, so after 20 exit frames it moves 3 per
			// frame.
			speed += 0.15f;
			position = transform.position;
			position.z = transform.position.z - speed;
			transform.position = position;
		}
		// Leaving 130 behind the camera destroys it and counts a miss.
		if (transform.position.z < my_camera.transform.position.z - 130)
		{
			UnityEngine.Object.Destroy(gameObject);
			my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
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
		if (hp <= 0)
		{
			((GameObject)UnityEngine.Object.Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_size", transform.localScale.x);
			if (UnityEngine.Random.value > 0.8f)
			{
				UnityEngine.Object.Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void pause()
	{
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}

	/// <summary>
	/// Same checks as the turret with different ranges. With size 15, fire hits within 22.5 on y
	/// and 15 on z for 20 + 2 × power_level, and weapon type 3 reaches 19.5 on y.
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
				hp -= 20 + my_gg_s.power_level * 2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		if (my_gg_s.weapon_type == 3)
		{
			inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (inp_x < size * 1.3f && transform.position.z > my_gg_s.transform.position.z && UnityEngine.Random.value > 0.5f)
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
		if (my_gg_s.weapon_type == 4)
		{
			inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			// Weapon type 4 reaches 37.5 on both axes here, so this small enemy is caught well
			// outside its body.
			if (inp_x < size * 2.5f && inp_y < size * 2.5f && UnityEngine.Random.value > 0.5f)
			{
				hp -= 20;
			}
		}
		// A ram costs the player 20 hp and 20 screen_x, costs this enemy 50, and the 40 frames of
		// invisibility block repeat hits.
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
		// A hp change starts a three-frame white flash; reaching 0 restores the cached material
		// once and parks at -1.
		if (pre_hp != hp)
		{
			pre_hp = hp;
			flash = 3;
		}
		if (flash > 0)
		{
			if (flash == 3)
			{
				foreach (Component component in renderers)
				{
					component.renderer.material = white_mat;
				}
			}
			flash -= 1;
		}
		if (flash == 0)
		{
			flash = -1;
			foreach (Component component in renderers)
			{
				component.renderer.material = self_mat;
			}
		}
	}

	public virtual void hp_down(float value)
	{
		hp -= value;
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Defaults only; hp is later multiplied by the difficulty factor.
	/// </summary>
	public enemy4_s()
	{
		size = 15;
		hp = 10;
	}
}
