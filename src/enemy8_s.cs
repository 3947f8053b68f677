/*
 * A Unity enemy that drifts between random points near the camera, fires three-bullet fans toward
 * the player's side, and takes damage from nearby player projectiles, beam weapons and body
 * contact. Each Update moves it, may fire, checks bounds, runs bullets_verefy every second frame,
 * flashes, and checks for death. flashing() compares hp with pre_hp, so any change from
 * bullets_verefy, hp_down or direct writes turns all child renderers white for a few frames. At
 * zero hp it spawns an explosion scaled to its size and sometimes a bonus. If it leaves the camera
 * bounds, it counts a miss on the shared gg_s instead.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class enemy8_s : MonoBehaviour
{
	// =================================
	// Переменные
	
	// Начальные
	public gg_s my_gg_s;
	
	// Пули
	private int i = 0;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	
	/// <summary>
	/// Collision half-extent used by bullets_verefy, multiplied differently per damage source.
	/// </summary>
	private int size = 20;
	public float hp = 10;
	private int under_electro = 0;
	private GameObject my_net;
	public GameObject electro_net;
	private int verefy_rel = 0;
	
	// Мигание
	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer curr_rend;
	private int flash = 0;
	/// <summary>
	/// Last hp seen by flashing; any difference restarts the white flash.
	/// </summary>
	private float pre_hp;
	
	// Бонус
	public GameObject bonus;
	
	// Пули
	public GameObject bullet;
	private enemy_bullet_s bullet_s;
	public GameObject my_camera;
	/// <summary>
	/// Starts at 70, so the first volley fires 10 frames after spawn. After that, volleys come at
	/// 80 and 110 in each 110-frame cycle.
	/// </summary>
	private int bullet_rel = 70;
	
	// Позиция
	private int step = 0;
	private int pos_rel;
	private int need_pos_rel = 0;
	public int screen_part = 0;
	private Vector3 pos;
	private float dist_z;
	private float dist_y;
	private float speed_z;
	private float speed_y;

	// Взрыв
	public GameObject exp;

	// =================================
	// Действия
	
	public virtual void Start()
	{
		pre_hp = hp;
		
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		// Only the first renderer's material is kept, and it is restored to every renderer after a
		// flash. A prefab with no renderer would make this index fail.
		self_mat = renderers[0].renderer.material;
		
		// Start runs before the first Update, so pre_hp holds the unscaled hp. If the difficulty
		// factor below is not 1, the first flashing call sees a change and flashes once.
		my_gg_s.enemy_created += 1;
	}
	
	// --------------
	
	// Главный цикл
	public virtual void Update ()
	{
		
		// Начальные изменения
		if (step == 0)
		{
			// Difficulty scaling runs once, on the first Update while step is still 0. It
			// multiplies whatever hp was set before then.
			if (my_gg_s.diff == 1) hp = hp*my_gg_s.easy_koeff;
			if (my_gg_s.diff == 2) hp = hp*my_gg_s.norm_koeff;
			if (my_gg_s.diff == 3) hp = hp*my_gg_s.hard_koeff;
		}
		step += 1;
		
		// изменение позиции
		pos_rel += 1;
		// A new target is picked only after the wait of need_pos_rel frames and once both speeds
		// have decayed to zero.
		if (pos_rel > need_pos_rel && speed_z == 0 && speed_y == 0)
		{
			// Targets keep x at 0 and z within 100 ahead of the camera. In y, part 1 picks the 60
			// units below the camera, part 2 the 60 above, and part 3 both. Any other value keeps
			// the previous pos.
			if (screen_part == 1) pos = new Vector3(0,my_camera.transform.position.y-60+Random.value*60,my_camera.transform.position.z+Random.value*100);
			if (screen_part == 2) pos = new Vector3(0,my_camera.transform.position.y+Random.value*60,my_camera.transform.position.z+Random.value*100);
			if (screen_part == 3) pos = new Vector3(0,my_camera.transform.position.y-60+Random.value*120,my_camera.transform.position.z+Random.value*100);
			
			pos_rel = 0;
			// Wait before the next target, from 0 to 100 frames.
			need_pos_rel = (int)Mathf.Ceil(Random.value*100);
			
			// Full distances at selection time. The speed logic below compares the current
			// distance with half of these.
			dist_z = Mathf.Abs (transform.position.z - pos.z);
			dist_y = Mathf.Abs (transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;
		}
		
		// плавные движения
		var curr_dist_z  = Mathf.Abs (transform.position.z - pos.z);
		// Each axis speeds up by 0.01 per frame while more than half its distance remains, then
		// slows by 0.01 per frame down to zero. For a 20-unit move, about 45 frames reach the
		// midpoint at about 0.45 per frame.
		var curr_dist_y  = Mathf.Abs (transform.position.y - pos.y);
		
		
		// разгон
		if (curr_dist_z > dist_z/2) speed_z += 0.01F;
		// торможение
		else
		{
			speed_z -= 0.01F;
			if (speed_z < 0) speed_z = 0;
		}
		
		// разгон
		if (curr_dist_y > dist_y/2) speed_y += 0.01F;
		// торможение
		else
		{
			speed_y -= 0.01F;
			if (speed_y < 0) speed_y = 0;
		}
		
		// Поступательное движение
		if (transform.position.z < pos.z) transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed_z);
		// Each axis steps by its own speed toward the target, independently of the other.
		if (transform.position.z > pos.z) transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - speed_z);
		
		if (transform.position.y < pos.y) transform.position = new Vector3(transform.position.x, transform.position.y + speed_y, transform.position.z);
		if (transform.position.y > pos.y) transform.position = new Vector3(transform.position.x, transform.position.y - speed_y, transform.position.z);
		
		
		// Стрельба
		bullet_rel += 1;
		// Two volleys per cycle, each of three bullets.
		if (bullet_rel == 80 || bullet_rel == 110)
		{
			// Each bullet spawns at the enemy and is lowered 20 in y. It is aimed by x rotation:
			// 0, -20 or 20 degrees when the player has greater z, or 180, 160 or 200 when smaller.
			// It is also pushed 12 units that way. At equal z, it gets no rotation and no offset.
			bullet_s = ((GameObject)Instantiate (bullet, transform.position, Quaternion.Euler(0,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
			bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y - 20, bullet_s.transform.position.z);
			
			if (transform.position.z < my_gg_s.transform.position.z)
			{
				bullet_s.transform.rotation = Quaternion.Euler(0,0,0);
				bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y, bullet_s.transform.position.z+12);
			}
			if (transform.position.z > my_gg_s.transform.position.z)
			{
				bullet_s.transform.rotation = Quaternion.Euler(180,0,0);
				bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y, bullet_s.transform.position.z-12);
			}
			
			bullet_s = ((GameObject)Instantiate (bullet, transform.position, Quaternion.Euler(0,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
			bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y - 20, bullet_s.transform.position.z);
			if (transform.position.z < my_gg_s.transform.position.z)
			{
				bullet_s.transform.rotation = Quaternion.Euler(-20,0,0);
				bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y, bullet_s.transform.position.z+12);
			}
			if (transform.position.z > my_gg_s.transform.position.z)
			{
				bullet_s.transform.rotation = Quaternion.Euler(160,0,0);
				bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y, bullet_s.transform.position.z-12);
			}
			
			bullet_s = ((GameObject)Instantiate (bullet, transform.position, Quaternion.Euler(0,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
			bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y - 20, bullet_s.transform.position.z);
			
			if (transform.position.z < my_gg_s.transform.position.z)
			{
				bullet_s.transform.rotation = Quaternion.Euler(20,0,0);
				bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y, bullet_s.transform.position.z+12);
			}
			if (transform.position.z > my_gg_s.transform.position.z)
			{
				bullet_s.transform.rotation = Quaternion.Euler(200,0,0);
				bullet_s.transform.position = new Vector3(bullet_s.transform.position.x, bullet_s.transform.position.y, bullet_s.transform.position.z-12);
			}
		}
		// Resets the cycle so the next volley is again 80 frames away.
		if (bullet_rel == 110) bullet_rel = 0;
		
		// Удаление
		if (transform.position.z < my_camera.transform.position.z-130 || 
		transform.position.y > my_camera.transform.position.y+120 || transform.position.y < my_camera.transform.position.y-120)
		{
			// The enemy counts as missed once it is more than 130 behind the camera in z, or more
			// than 120 from it in y.
			my_gg_s.enemy_miss += 1;
			Destroy(gameObject);
		}
		
		// Проверка сталкивания с пулями
		verefy_rel += 1;
		// Collisions are checked every second frame, which halves the tag searches. Per-check
		// damage therefore lands at most every other frame.
		if (verefy_rel == 2)
		{
			verefy_rel = 0;
			bullets_verefy();
		}
		
		// Мигание
		flashing();
		
		// Сеть
		if (my_net != null) hp = hp-0.3F;
		
		// Смерть
		if (hp <= 0)
		{
			((GameObject)Instantiate (exp, transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_size",transform.localScale.x);
			// About a 20% chance of dropping a bonus.
			if (Random.value > 0.8F)
			{
				Instantiate (bonus, transform.position, Quaternion.Euler(0,0,0));
			}
			// Destroy takes effect at the end of the frame.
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
		
		// a is the y distance and b the z distance. All tests are boxes in the y–z plane that
		// ignore x.
		float b = 0;
		float a = 0;
		
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for (i=0; i < all_fire.Length; i++)
		{
			b = Mathf.Abs (transform.position.z - all_fire[i].transform.position.z);
			a = Mathf.Abs (transform.position.y - all_fire[i].transform.position.y);
			// Fire hits within 30 in y and 20 in z. Each deals 20 plus twice power_level and
			// notifies the fire object.
			if (a < size*1.5 && b < size)
			{
				hp -= 20+my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		
		// Weapon type 3 needs only y within 30 and the enemy ahead in z. It has a 50% chance per
		// check to deal 1 plus power_level.
		if (my_gg_s.weapon_type == 3)
		{
			a = Mathf.Abs (my_gg_s.transform.position.y - transform.position.y);
			if (a < size*1.5)
			{
				if (transform.position.z > my_gg_s.transform.position.z && Random.value > 0.5)
				{
					hp -= 1+my_gg_s.power_level;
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
				// Simple bullets with x scale above 1 deal a flat 10; others use gg_s.damage_calc.
				if (all_simple_bullets[i].transform.localScale.x > 1) hp -= 10;
				else hp -= my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		
		// Weapon type 4 hits within 50 on both axes around the player, with a 50% chance per check
		// of 20 damage.
		if (my_gg_s.weapon_type == 4)
		{
			a = Mathf.Abs (my_gg_s.transform.position.y - transform.position.y);
			b = Mathf.Abs (my_gg_s.transform.position.z - transform.position.z);
			if (a < size*2.5 && b < size*2.5)
			{
				if (Random.value > 0.5)
				{
					hp -= 20;
				}
			}
		}
		
		// Body contact works only while the player is alive, not invisible and without a kamikaze
		// aura. Within 20 in y and 34 in z, the player loses 20 hp and 20 screen_x, and the enemy
		// loses 50. Setting invisibility to 40 blocks this branch while it stays above 0.
		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
		{
			a = Mathf.Abs (my_gg_s.transform.position.y - transform.position.y);
			b = Mathf.Abs (my_gg_s.transform.position.z - transform.position.z);
			if (a < size && b < size*1.7)
			{
				my_gg_s.hp = my_gg_s.hp - 20;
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
			// Trace after a hit: the first call sets flash to 3, goes white and drops to 2. The
			// next drops to 1. The third reaches 0 and restores the material in the same call.
			// Setting -1 makes the restore run once, including the initial call with flash 0.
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
						rend.renderer.material = white_mat;
					}
				}
				flash--;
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
	/// Lowers hp directly; flashing and the death check react on the next Update.
	/// </summary>
	public virtual void hp_down (float value)
	{
		hp = hp-value;
	}
	// ------------------
}
