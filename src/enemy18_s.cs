/*
 * Drives an enemy that holds 30 units above a gate object for its first 31 frames, then flies
 * toward negative z at a set speed while easing its height toward the player and firing one aimed
 * shot on a random frame. Update applies difficulty scaling, moves, fires, removes itself once far
 * behind the camera, runs bullets_verefy every second frame and flashing every frame, and tilts
 * toward its vertical travel. Hits, the white flash and hp_down work as in the other enemy scripts
 * sharing gg_s.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class enemy18_s : MonoBehaviour
{
	public gg_s 	my_gg_s;
	public	float	hp = 10;
	public	GameObject	electro_net;
	public Material	white_mat;
	public GameObject	bonus;
	public GameObject	bullet;
	public GameObject	my_camera;
	public	float	speed;
	public GameObject	exp;
	public GameObject	gate;
	
	private int	i;
	private GameObject[]	all_bullets;
	private GameObject[]	all_electro;
	private GameObject[]	all_lasers;
	private GameObject[]	all_simple_bullets;
	private GameObject[]	all_fire;
	private int	size = 13;
	private int	under_electro;
	private GameObject	my_net;
	private int	verefy_rel;
	private Material	self_mat;
	private Component[]	renderers;
	private Renderer	curr_rend;
	private int	flash;
	private float	pre_hp;
	private enemy_bullet_s	bullet_s;
	private int	bullet_rel = 70;
	private float	target_y 	= 0;
	/// <summary>
	/// Becomes 1 once this enemy reaches or passes the player's z; from then on target_y stops
	/// following the player.
	/// </summary>
	private int	off_y 	= 0;
	private int	step;
	private int	random_shoot;
	private float	pre_y 	= 0;
	
	public void Start()
	{
		pre_hp = hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = ((Renderer)renderers[0]).material;
		// Random.value lies in [0, 1], so the cast gives 0 to 80 and the shot frame falls between
		// 20 and 100.
		random_shoot = (20 + (int) (UnityEngine.Random.value * 80));
	}
	
	public void Update()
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
		// step is tested before it is incremented, so steps 0 through 30 keep the enemy pinned to
		// the gate's y + 30.
		if (step > 30)
		{
			if (!(this.transform.position.z <= my_gg_s.transform.position.z))
			{
				if (off_y == 0)
				{
					target_y = my_gg_s.transform.position.y;
				}
			}
			else
			{
				off_y = 1;
			}
			position = this.transform.position;
			// Eases 1/30 of the remaining gap per frame, e.g. from y 100 toward a target of 40 it
			// moves to 98, then about 96.07.
			position.y = (this.transform.position.y - ((this.transform.position.y - target_y) / 30));
			this.transform.position = position;
		}
		else
		{
			position = this.transform.position;
			position.y = (gate.transform.position.y + 30);
			this.transform.position = position;
		}
		step++;
		// The only shot this enemy fires, aimed at the player at speed 2; step only grows, so it
		// never repeats.
		if (step == random_shoot)
		{
			bullet_s = (((GameObject)Instantiate(bullet, this.transform.position, Quaternion.LookRotation((my_gg_s.transform.position - this.transform.position)))).GetComponent("enemy_bullet_s") as enemy_bullet_s);
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
		}
		position = this.transform.position;
		position.z = (this.transform.position.z - speed);
		this.transform.position = position;
		// Removed once more than 130 behind the camera, without changing any gg_s counter.
		if (!(this.transform.position.z >= (my_camera.transform.position.z - 130)))
		{
			Destroy(this.gameObject);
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
		if (!(hp > 0))
		{
			((GameObject)Instantiate(exp, this.transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_size", this.transform.localScale.x);
			if (UnityEngine.Random.value <= 0.8f)
			{
				Instantiate(bonus, this.transform.position, Quaternion.Euler(0, 0, 0));
			}
			Destroy(this.gameObject);
		}
		// Rising since last frame slerps 10% toward a +45 degree roll, falling or level toward
		// -45; pre_y then keeps this frame's height for the next comparison.
		if (!(pre_y >= this.transform.position.y))
		{
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(0, 0, 45), 0.1f);
		}
		else
		{
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(0, 0, -45), 0.1f);
		}
		pre_y = this.transform.position.y;
	}
	
	public virtual void pause()
	{
		((Behaviour)this).enabled = false;
	}
	
	public virtual void play()
	{
		((Behaviour)this).enabled = true;
	}
	
	public virtual void bullets_verefy()
	{
		float	v_y = 0;
		float	v_x = 0;
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		i = 0;
		while (i < all_fire.Length)
		{
			v_x = Mathf.Abs((this.transform.position.z - all_fire[i].transform.position.z));
			v_y = Mathf.Abs((this.transform.position.y - all_fire[i].transform.position.y));
			// With size 13 the boxes shrink: fire hits within 19.5 vertically and 13 along z,
			// simple bullets and contact within 13 on both axes, weapon type 4 within 32.5.
			if (!(v_y >= (size * 1.5f)) && !(v_x >= size))
			{
				hp -= (20 + (my_gg_s.power_level * 2));
				all_fire[i].SendMessage("enemy_collision");
			}
			i++;
		}
		if (my_gg_s.weapon_type == 3)
		{
			v_y = Mathf.Abs((my_gg_s.transform.position.y - this.transform.position.y));
			if (!(v_y >= (size * 1.5f)))
			{
				if (!(this.transform.position.z <= my_gg_s.transform.position.z))
				{
					if (!(UnityEngine.Random.value <= 0.5f))
					{
						hp -= (7 + my_gg_s.power_level);
					}
				}
			}
		}
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		i = 0;
		while (i < all_simple_bullets.Length)
		{
			v_x = Mathf.Abs((this.transform.position.z - all_simple_bullets[i].transform.position.z));
			v_y = Mathf.Abs((this.transform.position.y - all_simple_bullets[i].transform.position.y));
			if (!(v_y >= size) && !(v_x >= size))
			{
				if (!(all_simple_bullets[i].transform.localScale.x <= 1))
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
			v_y = Mathf.Abs((my_gg_s.transform.position.y - this.transform.position.y));
			v_x = Mathf.Abs((my_gg_s.transform.position.z - this.transform.position.z));
			if (!(v_y >= (size * 2.5f)) && !(v_x >= (size * 2.5f)))
			{
				if (!(UnityEngine.Random.value <= 0.5f))
				{
					hp -= 20;
				}
			}
		}
		if (!(my_gg_s.hp <= 0) && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
		{
			v_y = Mathf.Abs((my_gg_s.transform.position.y - this.transform.position.y));
			v_x = Mathf.Abs((my_gg_s.transform.position.z - this.transform.position.z));
			if (!(v_y >= size) && !(v_x >= size))
			{
				my_gg_s.hp = (my_gg_s.hp - 20);
				my_gg_s.screen_x -= 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}
	
	public virtual void flashing()
	{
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
					((Renderer)component).material = white_mat;
				}
			}
			--flash;
		}
		if (flash == 0)
		{
			flash = -1;
			foreach (Component component in renderers)
			{
				((Renderer)component).material = self_mat;
			}
		}
	}
	
	public virtual void hp_down(float value)
	{
		hp -= value;
	}
	
	public enemy18_s()
	{
		// Defaults only; serialized Inspector values replace public fields such as hp after
		// construction.
		size = 13;
		hp = 10;
		bullet_rel = 70;
	}
}
