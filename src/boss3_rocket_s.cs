/*
 * A rocket that spins its mesh, moves 2 units down and 2 units sideways along z every frame, and
 * every second frame checks nearby player projectiles, two player weapon types and direct contact
 * with the player to lower its hp. Any change in hp makes its renderers flash white briefly. At
 * zero hp it spawns an explosion and destroys itself, and it also destroys itself once it is 50
 * units below the camera. pause and play toggle enabled, which stops or resumes Update.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class boss3_rocket_s : MonoBehaviour
{
	public GameObject mesh;

	public gg_s my_gg_s;

	private int i;

	private GameObject[] all_bullets;

	private GameObject[] all_fire;

	private GameObject[] all_electro;

	private GameObject[] all_lasers;

	private GameObject[] all_simple_bullets;

	/// <summary>
	/// Half-size of the square hit area in world units, scaled per test: for example, fire hits
	/// when the y gap is under 25.5 and the z gap is under 17.
	/// </summary>
	private int size = 17;

	public float hp = 10f;

	private int under_electro;

	private GameObject my_net;

	public GameObject electro_net;

	private int verefy_rel;

	public Material white_mat;

	private Material self_mat;

	private Component[] renderers;

	private Renderer curr_rend;

	private int flash;

	private float pre_hp;

	public GameObject bonus;

	public GameObject bullet;

	private enemy_bullet_s bullet_s;

	public GameObject my_camera;

	private int bullet_rel = 70;

	public GameObject blade;

	public float speed;

	public float dir_y;

	public GameObject exp;

	public int dir;

	public virtual void Start()
	{
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		// The second child renderer's material is kept so it can be restored after a flash, so the
		// object needs at least two renderers.
		self_mat = renderers[1].renderer.material;
	}

	public virtual void Update()
	{
		mesh.transform.Rotate(0f, 5f, 0f);
		// Steps are per frame and are not scaled by time: dir 0 moves toward lower z, and any
		// other value moves toward higher z.
		if (dir == 0)
		{
			Vector3 position = transform.position;
			position.z = transform.position.z - 2f;
			transform.position = position;
			position = transform.position;
			position.y = transform.position.y - 2f;
			transform.position = position;
		}
		else
		{
			Vector3 position = transform.position;
			position.z = transform.position.z + 2f;
			transform.position = position;
			position = transform.position;
			position.y = transform.position.y - 2f;
			transform.position = position;
		}
		if (!(transform.position.y >= my_camera.transform.position.y - 50f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Hit checks run only on every second frame.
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
		if (!(hp <= 0f))
		{
			return;
		}
		UnityEngine.Object.Instantiate(exp, transform.position, Quaternion.Euler(0f, 0f, 0f));
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void pause()
	{
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}

	public virtual void bullets_verefy()
	{
		float inp_x = 0f;
		float inp_y = 0f;
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		i = 0;
		while (i < Extensions.get_length(all_fire))
		{
			inp_y = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			inp_x = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			if (!(inp_x >= size * 1.5f) && !(inp_y >= size))
			{
				// Fire deals 20 plus twice the power level, so power level 3 gives 26 damage. The
				// message lets the projectile react to the hit.
				hp -= 20f + my_gg_s.power_level * 2f;
				all_fire[i].SendMessage("enemy_collision");
			}
			i++;
		}
		if (my_gg_s.weapon_type == 3)
		{
			inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			// Weapon 3 can hit only if the rocket is within 22.1 units in y and further along z
			// than the player. Each check has a 50% chance of dealing damage.
			if (!(inp_x >= size * 1.3f) && !(transform.position.z <= my_gg_s.transform.position.z) && !(UnityEngine.Random.value <= 0.5f))
			{
				hp -= 7f + my_gg_s.power_level;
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
				// Bullets scaled above 1 in x deal a fixed 10 damage, and all others use the
				// player's damage formula.
				if (all_simple_bullets[i].transform.localScale.x > 1f)
				{
					hp -= 10f;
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
			// Weapon 4 reaches 42.5 units on both axes. Each check has a 50% chance of dealing 20
			// damage.
			if (!(inp_x >= size * 2.5f) && !(inp_y >= size * 2.5f) && !(UnityEngine.Random.value <= 0.5f))
			{
				hp -= 20f;
			}
		}
		// Contact is skipped while the player is dead, invisible or has a kamikaze aura.
		if (my_gg_s.hp <= 0 || my_gg_s.invisibility > 0 || !(my_gg_s.kamikaze_aura == null))
		{
			return;
		}
		inp_x = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
		inp_y = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
		if (!(inp_x >= size) && !(inp_y >= size))
		{
			my_gg_s.hp -= 20;
			my_gg_s.screen_x -= 20;
			hp -= 50f;
			// Giving the player invisibility blocks repeated contact hits on the following checks.
			my_gg_s.invisibility = 40;
		}
	}

	public virtual void flashing()
	{
		// Any change in hp starts a three-frame flash. The white material is applied at 3 and the
		// saved one is restored at 0. Setting the counter to -1 makes the restore happen only
		// once, and renderers named "ef" keep their own material.
		if (pre_hp != hp)
		{
			pre_hp = hp;
			flash = 3;
		}
		if (flash > 0)
		{
			if (flash == 3)
			{
				foreach (Component rend in renderers)
				{
					if (rend.gameObject.name != "ef")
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
			foreach (Component rend in renderers)
			{
				if (rend.gameObject.name != "ef")
				{
					rend.renderer.material = self_mat;
				}
			}
		}
	}

	/// <summary>
	/// Outside damage goes straight into hp, and the flash shows on the next Update.
	/// </summary>
	public virtual void hp_down(float value)
	{
		hp -= value;
	}

	public virtual void Main()
	{
	}
}
