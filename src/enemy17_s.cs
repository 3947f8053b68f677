/*
 * Drives an enemy that loops on a 95-unit circle in the z–y plane around an anchor held 20 units
 * ahead of the camera, firing aimed bullets while low enough and leaving once its time runs out.
 * Update scales hp on the first frame, moves and fires, runs bullets_verefy every second frame to
 * take hits from player projectiles and contact, then calls flashing, which tints the model white
 * whenever hp has changed. The shared gg_s supplies difficulty and weapon state and holds the
 * created and missed counters.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class enemy17_s : MonoBehaviour
{
	public gg_s 	my_gg_s;
	public	float	hp = 10;
	public	GameObject	electro_net;
	public Material	white_mat;
	public GameObject	bonus;
	public GameObject	bullet;
	public GameObject	my_camera;
	public GameObject	exp;
	
	private int	i;
	private GameObject[]	all_bullets;
	private GameObject[]	all_electro;
	private GameObject[]	all_lasers;
	private GameObject[]	all_simple_bullets;
	private GameObject[]	all_fire;
	private int	size = 15;
	private int	under_electro;
	private GameObject	my_net;
	private int	verefy_rel;
	private Material	self_mat;
	private Component[]	renderers;
	private Renderer	curr_rend;
	private int	flash;
	private float	pre_hp;
	private enemy_bullet_s	bullet_s;
	/// <summary>
	/// Frames since the last shot; starting at 70 makes the first eligible frame fire at once,
	/// after which it resets to 0 and fires again every 36 frames.
	/// </summary>
	private int	bullet_rel = 70;
	private Vector3	pos 	= new Vector3();
	private float	angle 	= 0;
	private int	step;
	
	public	int y;
	
	public void Start()
	{
		pre_hp = hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = ((Renderer)renderers[0]).material;
		pos = this.transform.position;
		my_gg_s.enemy_created = (my_gg_s.enemy_created + 1);
	}
	
	public void Update()
	{
		Vector3 position;
		// step is 0 only during the first Update, so the difficulty coefficient multiplies the
		// Inspector hp once; diff values other than 1 to 3 leave it unchanged.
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
		step++;
		// After 300 frames the enemy leaves as a miss: with y == 1 once the camera reaches its
		// height, otherwise once it climbs to within 60 below the camera.
		if (step > 300)
		{
			if (y == 1)
			{
				if (my_camera.transform.position.y >= this.transform.position.y)
				{
					my_gg_s.enemy_miss = (my_gg_s.enemy_miss + 1);
					Destroy(this.gameObject);
				}
			}
			else
			{
				if (this.transform.position.y >= (my_camera.transform.position.y - 60))
				{
					my_gg_s.enemy_miss = (my_gg_s.enemy_miss + 1);
					Destroy(this.gameObject);
				}
			}
		}
		// Resetting to the anchor before adding the offset keeps the path a true circle without
		// drift; angle moves 2 degrees a frame, so a loop takes 180 frames, and at angle -90 (cos
		// 0, sin -1) the enemy sits 95 below the anchor.
		pos.z = (my_camera.transform.position.z + 20);
		this.transform.position = pos;
		if (y == 1)
		{
			angle -= 2;
			this.transform.position = pos;
			position = this.transform.position;
			position.z = (this.transform.position.z + (Mathf.Cos((angle * Mathf.Deg2Rad)) * 95));
			this.transform.position = position;
			position = this.transform.position;
			position.y = (this.transform.position.y + (Mathf.Sin((angle * Mathf.Deg2Rad)) * 95));
			this.transform.position = position;
			this.transform.Rotate(0, 0, 5);
		}
		else
		{
			angle += 2;
			this.transform.position = pos;
			position = this.transform.position;
			position.z = (this.transform.position.z + (Mathf.Cos((angle * Mathf.Deg2Rad)) * 95));
			this.transform.position = position;
			position = this.transform.position;
			position.y = (this.transform.position.y + (Mathf.Sin((angle * Mathf.Deg2Rad)) * 95));
			this.transform.position = position;
			this.transform.Rotate(0, 0, -5);
		}
		// Fires only while below 60 above the camera; each shot is aimed at the player, moves at
		// speed 3 and grows by 0.3 on every axis.
		if (!(this.transform.position.y >= (my_camera.transform.position.y + 60)))
		{
			bullet_rel++;
			if (bullet_rel > 35)
			{
				bullet_rel = 0;
				bullet_s = (((GameObject)Instantiate(bullet, this.transform.position, Quaternion.LookRotation((my_gg_s.transform.position - this.transform.position)))).GetComponent("enemy_bullet_s") as enemy_bullet_s);
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.speed = 3;
				bullet_s.transform.localScale = (bullet_s.transform.localScale + new Vector3(0.3f, 0.3f, 0.3f));
			}
		}
		position = this.transform.position;
		position.z = (this.transform.position.z - 1);
		this.transform.position = position;
		if (!(this.transform.position.z >= (my_camera.transform.position.z - 130)))
		{
			my_gg_s.enemy_miss = (my_gg_s.enemy_miss + 1);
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
		// Death spawns an explosion sized by this object's x scale and, when Random.value is at
		// most 0.8, a bonus.
		if (!(hp > 0))
		{
			((GameObject)Instantiate(exp, this.transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_size", this.transform.localScale.x);
			if (UnityEngine.Random.value <= 0.8f)
			{
				Instantiate(bonus, this.transform.position, Quaternion.Euler(0, 0, 0));
			}
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Disabling the component stops Unity calling Update, freezing movement, firing and checks
	/// until play re-enables it.
	/// </summary>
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
		// Each test is an axis-aligned box on z and y only; a fire object within 22.5 vertically
		// and 15 along z costs 20 + 2 × power_level, e.g. 26 at power level 3, and is told of the
		// collision.
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		i = 0;
		while (i < all_fire.Length)
		{
			v_x = Mathf.Abs((this.transform.position.z - all_fire[i].transform.position.z));
			v_y = Mathf.Abs((this.transform.position.y - all_fire[i].transform.position.y));
			if (!(v_y >= (size * 1.5f)) && !(v_x >= size))
			{
				hp -= (20 + (my_gg_s.power_level * 2));
				all_fire[i].SendMessage("enemy_collision");
			}
			i++;
		}
		// Weapon type 3 hits anything in a 22.5-unit vertical band ahead of the player in z, with
		// a 50% chance per check of losing 7 + power_level.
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
		// Simple bullets use a 15 by 15 box; one scaled above 1 on x deals a flat 10, otherwise
		// the player's damage_calc result applies.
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
		// Contact costs the player 20 hp and 20 screen_x and this enemy 50 hp, then sets
		// invisibility to 40, which blocks further contact damage until it is back at or below 0.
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
		// A change in hp starts a flash: white goes on at count 3, the count reaches 0 two frames
		// later, and -1 makes the restore of the first renderer's material happen once.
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
	
	/// <summary>
	/// Unity serialization overwrites public fields such as hp after construction, so these act as
	/// defaults.
	/// </summary>
	public enemy17_s()
	{
		size = 15;
		hp = 10;
		bullet_rel = 70;
	}
}
