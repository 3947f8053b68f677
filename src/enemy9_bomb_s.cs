/*
 * A falling bomb that accelerates downward each frame and is removed after 150 frames. While
 * falling, it runs the same style of proximity damage checks as the enemy, with a smaller 10-unit
 * size and its own damage values. At zero hp it leaves a half-scale explosion. Unlike the enemy,
 * it gives no bonus and does not touch gg_s counters.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class enemy9_bomb_s : MonoBehaviour
{
	
	// пули
	private int i = 0;
	private GameObject[] all_fire;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	/// <summary>
	/// Collision half-extent; half the enemy's, with its own multipliers below.
	/// </summary>
	private float size = 10;
	public float hp = 10;
	private float speed = 0;
	private int step = 0;
	public gg_s my_gg_s;
	
	// мигание
	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer curr_rend;
	private float flash = 0;
	private float pre_hp;
	
	// проверка столкновений
	private int verefy_rel = 0;
	
	// Взрыв
	public GameObject exp;

	public virtual void Start()
	{
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = renderers[0].renderer.material;
	}
	
	// --------------------
	
	public virtual void Update ()
	{
		// движение
		speed += 0.1F;
		// Speed grows by 0.1 per frame. After n frames it has fallen 0.05·n·(n+1), about 1132
		// units by frame 150.
		transform.position = new Vector3(transform.position.x, transform.position.y-speed, transform.position.z);
		step += 1;
		// The timeout removes the bomb without an explosion. Destroy is deferred, so the rest of
		// this Update still runs.
		if (step > 150) Destroy(gameObject);
		
		// Проверка сталкивания с пулями
		verefy_rel += 1;
		if (verefy_rel == 2)
		{
			verefy_rel = 0;
			// As in the enemy, checks run every second frame.
			bullets_verefy();
		}
		
		// Мигание
		flashing();
		
		// Смерть
		if (hp <= 0)
		{
			((GameObject)Instantiate (exp, transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_size",transform.localScale.x/2);
			// The explosion is sized at half the bomb's x scale.
			Destroy(gameObject);
		}
	}
	
	// ----------------------------
	
	// продолжение/оставнока
	public virtual void pause ()  
	{
		enabled = false;
	}   
	
	// продолжение/оставнока
	public virtual void play ()  
	{
		enabled = true;
	}   
	
	// ----------------------------
	
	// прроверка пересечения с пулями
		public virtual void bullets_verefy ()  
	{
		
		float b = 0;
		float a = 0;
		
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for (i=0; i < all_fire.Length; i++)
		{
			b = Mathf.Abs (transform.position.z - all_fire[i].transform.position.z);
			a = Mathf.Abs (transform.position.y - all_fire[i].transform.position.y);
			// Fire hits within 15 on both axes, dealing 10 plus twice power_level.
			if (a < size*1.5 && b < size*1.5)
			{
				hp -= 10+my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		
		if (my_gg_s.weapon_type == 3)
		{
			a = Mathf.Abs (my_gg_s.transform.position.y - transform.position.y);
			// Weapon type 3 uses a 20-unit y band and deals 3 plus power_level on a 50% roll.
			if (a < size*2)
			{
				if (transform.position.z > my_gg_s.transform.position.z && Random.value > 0.5)
				{
					hp -= 3+my_gg_s.power_level;
				}
			}
		}
		
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i=0; i < all_simple_bullets.Length; i++)
		{
			b = Mathf.Abs (transform.position.z - all_simple_bullets[i].transform.position.z);
			a = Mathf.Abs (transform.position.y - all_simple_bullets[i].transform.position.y);
			if (a < size && b < size)
			{
				if (all_simple_bullets[i].transform.localScale.x > 1) hp -= 10;
				else hp -= my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		
		if (my_gg_s.weapon_type == 4)
		{
			a = Mathf.Abs (my_gg_s.transform.position.y - transform.position.y);
			b = Mathf.Abs (my_gg_s.transform.position.z - transform.position.z);
			// Weapon type 4 reaches only 15 units here and deals 10 on a 50% roll.
			if (a < size*1.5 && b < size*1.5)
			{
				if (Random.value > 0.5)
				{
					hp -= 10;
				}
			}
		}
		
		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
		{
			a = Mathf.Abs (my_gg_s.transform.position.y - transform.position.y);
			b = Mathf.Abs (my_gg_s.transform.position.z - transform.position.z);
			// Contact within 10 on both axes costs the player 10 hp and 20 screen_x. It also sets
			// invisibility to 40, which blocks this branch while it stays above 0.
			if (a < size && b < size)
			{
				my_gg_s.hp = my_gg_s.hp - 10;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}
	
	//  ==========================
	// Мигание
	public virtual void flashing ()
		{
			if (pre_hp != hp) 
			{
				pre_hp = hp;
				// Same three-call flash as the enemy, with a float counter; whole-number steps
				// keep the equality tests exact.
				flash = 3;
			}
			if (flash > 0)
			{
				if (flash == 3)
				{
					foreach (Component rend in renderers)
					{
						rend.renderer.material = white_mat;
					}
				}
				flash -= 1;
			}
			if (flash == 0)
			{
				flash = -1;
				foreach (Component rend in renderers)
				{
					rend.renderer.material = self_mat;
				}
			}
	}
	
	/// <summary>
	/// Direct damage entry; picked up by flashing and the death check on the next Update.
	/// </summary>
	public virtual void hp_down (float value)
	{
		hp = hp-value;
	}
	// ------------------
}
