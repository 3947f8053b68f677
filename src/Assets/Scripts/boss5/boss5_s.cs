/*
 * Runs a boss that loops through four timed phases (rocket volleys, a sweeping gun pass, waves of
 * paired enemy11 spawns, and a laser phase that ends in a bonus drop) and loses hp by polling
 * tagged player projectiles and the player's weapon state by distance. Update advances a shared
 * step counter, runs the current mode, calls bullets_verefy every second frame, then flashing and
 * the death check, and finally pushes hp to the GUI. Movement pairs smooth_move_target, which sets
 * a goal, with smooth_move_process, which is called each frame until it reports arrival. Start
 * must run first, since it caches what the other methods read.
 */
using UnityEngine;

[System.Serializable]
public class boss5_s : MonoBehaviour
{
	private int i;
    	private GameObject[] all_bullets;
    	private GameObject[] all_electro;
    	private GameObject[] all_lasers;
    	private GameObject[] all_simple_bullets;
    	private GameObject[] all_fire;
    	/// <summary>
    	/// Half-extent used by every hitbox test in bullets_verefy; size/2 is integer division, so
    	/// the z tolerance for projectiles is 22, not 22.5.
    	/// </summary>
    	private int size = 45;
    	/// <summary>
    	/// All projectile damage is divided by 4500 times the player's boss_koeff, so the default
    	/// 10 hp takes many hits.
    	/// </summary>
    	public float hp = 10;
    	private int under_electro;
    	private int verefy_rel;
    	public Material white_mat;
    	private Material self_mat;
    	private Component[] renderers;
    	private Renderer curr_rend;
    	/// <summary>
    	/// Flash countdown: 2 means just hit, 1 shows white, 0 restores the base material once, and
    	/// -1 means idle.
    	/// </summary>
    	private int flash;
    	/// <summary>
    	/// Last hp seen by flashing; any change, from bullets_verefy or hp_down, starts a flash.
    	/// </summary>
    	private float pre_hp;
    	private GameObject my_camera;
    	private gg_s my_gg_s;
    	/// <summary>
    	/// Current phase 0 to 3; each lasts a fixed number of frames counted by step, and phase 3
    	/// wraps back to 0.
    	/// </summary>
    	private int mode=0;
    	private int step=0;
    	public GameObject bullet;
    	public GameObject rocket;
    	private boss5_rocket_s rocket_s;
    	private enemy_bullet_s bullet_s;
    	/// <summary>
    	/// Firing counter shared by modes 0, 1 and 2; it is not reset at every phase change, so its
    	/// value carries over.
    	/// </summary>
    	private int bullet_rel;
    	private gameplay_gui_s gui;
    	/// <summary>
    	/// Slots 0-2 hold the target x, y, z; 3 and 4 the starting y and z distances; 5 and 6 the
    	/// current y and z speeds; 7 the acceleration per frame.
    	/// </summary>
    	private float[] smooth_move_vars = new float[10];
    	public GameObject bonus;
    	public int bonus_rel;
    	private bonus_base_s bonus_s;
    	private float speed;
    	private int rocket_z=-100;
    	/// <summary>
    	/// Counter that lets the weapon type 3 and 4 damage land on every other check; both
    	/// branches share it.
    	/// </summary>
    	private int damage_rel;
    	public GameObject end;
    	public GameObject bullet_cannon1;
    	public GameObject bullet_cannon2;
    	public GameObject rocket_cannon1;
    	public GameObject rocket_cannon2;
    	public GameObject cannon;
    	public GameObject enemy11;
    	private enemy11_s enemy11_first_s;
    	private enemy11_s enemy11_second_s;
    	private float y;
    	public GameObject laser;
    	public GameObject sound_shot;
    	public GameObject sound_rocket;
    	public GameObject sound_laser;
    	public GameObject sound_laser_shot;

    	/// <summary>
    	/// Scene objects are looked up by name, so gui_drawer, camera and gg must exist when the
    	/// boss spawns.
    	/// </summary>
    	public virtual void Start() {
    		gui = (gameplay_gui_s)GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s");
    		gui.show_boss_hp = 1;
    		my_camera = GameObject.Find("camera");
    		my_gg_s = (gg_s)GameObject.Find("gg").GetComponent("gg_s");
    		pre_hp = hp;
    		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
    		// The first child renderer's material is kept as the normal look; flashing later puts
    		// this one material back on every renderer it swaps.
    		self_mat = renderers[0].renderer.material;
    		// Entrance glide to 110 ahead of and 10 below the camera with slow acceleration; mode
    		// 0 picks new targets only after this move ends.
    		smooth_move_target(new Vector3(0, my_camera.transform.position.y - 10, my_camera.transform.position.z + 110),0.005f);
    		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
    		audio.volume = my_gg_s.sound_value;
    	}

    	/// <summary>
    	/// Phase changes happen inside the mode blocks, which run in order 0 to 3 in one call, so a
    	/// phase set with step 0 also runs its first frame in the same Update; 3 to 0 is the
    	/// exception because mode 0's block sits above.
    	/// </summary>
    	public virtual void Update() {
    		step++;
    		if (mode == 0) {
    			// Wanders to targets from 25 below to 10 above camera height and 60 to 100 ahead,
    			// choosing a new one each time the previous move ends.
    			if (smooth_move_process()) smooth_move_target(new Vector3(0,my_camera.transform.position.y-25+Random.value*35,my_camera.transform.position.z+80-20+Random.value*40),0.02f);
    			bullet_rel++;
    			// In each 250-frame cycle, volleys at 30, 45 and 60 fire one rocket per cannon,
    			// each slower and with less random turn than the last (speed 2, 1.5, 1); a
    			// bullet_rel carried over from mode 2 can skip part of the first cycle.
    			if (bullet_rel == 30) {
    				((GameObject)Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0f,0f,0f))).SendMessage("set_volume",my_gg_s.sound_value*0.8f);
    				rocket_s = (boss5_rocket_s)((GameObject)Instantiate(rocket,rocket_cannon1.transform.position,Quaternion.Euler(220f,0f,0f))).GetComponent("boss5_rocket_s");
    				rocket_s.my_gg_s = my_gg_s;
    				rocket_s.speed = 2;
    				rocket_s.random_rot = 0.2f;
    				rocket_s = (boss5_rocket_s)((GameObject)Instantiate(rocket,rocket_cannon2.transform.position,Quaternion.Euler(130f,0f,0f))).GetComponent("boss5_rocket_s");
    				
    				rocket_s.my_gg_s = my_gg_s;
    				rocket_s.speed = 2;
    				rocket_s.random_rot = 0.2f;	
    			}
    			if (bullet_rel == 45) {
    				((GameObject)Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0f,0f,0f))).SendMessage("set_volume",my_gg_s.sound_value*0.8f);
    				rocket_s = (boss5_rocket_s)((GameObject)Instantiate(rocket,rocket_cannon1.transform.position,Quaternion.Euler(220f,0f,0f))).GetComponent("boss5_rocket_s");
    				rocket_s.my_gg_s = my_gg_s;
    				rocket_s.speed = 1.5f;
    				rocket_s.random_rot = 0.15f;
    				rocket_s = (boss5_rocket_s)((GameObject)Instantiate(rocket,rocket_cannon2.transform.position,Quaternion.Euler(130f,0f,0f))).GetComponent("boss5_rocket_s");
    				rocket_s.my_gg_s = my_gg_s;
    				rocket_s.speed = 1.5f;
    				rocket_s.random_rot = 0.15f;
    			}
    			if (bullet_rel == 60) {
    				((GameObject)Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0f,0f,0f))).SendMessage("set_volume",my_gg_s.sound_value*0.8f);
    				rocket_s = (boss5_rocket_s)((GameObject)Instantiate(rocket,rocket_cannon1.transform.position,Quaternion.Euler(220f,0f,0f))).GetComponent("boss5_rocket_s");
    				rocket_s.my_gg_s = my_gg_s;
    				rocket_s.speed = 1;
    				rocket_s.random_rot = 0.1f;
    				rocket_s = (boss5_rocket_s)((GameObject)Instantiate(rocket,rocket_cannon2.transform.position,Quaternion.Euler(130f,0f,0f))).GetComponent("boss5_rocket_s");
    				rocket_s.my_gg_s = my_gg_s;
    				rocket_s.speed = 1;
    				rocket_s.random_rot = 0.1f;
    			}
    			if (bullet_rel == 250) bullet_rel = 0; 
    			// Mode 1's block below runs this same frame with step 0.
    			if (step == 500) {
    				step = 0;
    				mode = 1;
    			}
    		}	
    		if (mode == 1) {
    			
    			// Pitches up 1.5 degrees a frame for 200 frames (300 degrees) while heading 150
    			// above the camera, then back for 300 frames (-450 degrees) while heading 200
    			// below; mode 3's rotation lerp undoes the net tilt.
    			if (step < 200) {
    				transform.Rotate(1.5f,0f,0f);
    				if (smooth_move_process()) smooth_move_target(new Vector3(0,my_camera.transform.position.y+150,my_camera.transform.position.z+100),0.02f);
    			} else {
    				transform.Rotate(-1.5f,0f,0f);	
    				if (smooth_move_process()) smooth_move_target(new Vector3(0,my_camera.transform.position.y-200,my_camera.transform.position.z+100),0.02f);
    			}
    			cannon.transform.Rotate(-15f,0f,0f);
    			bullet_rel++;
    			// A pair of bullets every 11 frames; both are aimed along the boss-to-player
    			// direction rather than from each cannon, so they fly parallel.
    			if (bullet_rel > 10) {
    				bullet_rel = 0;
    				((GameObject)Instantiate(sound_shot,Vector3.zero,Quaternion.Euler(0f,0f,0f))).SendMessage("set_volume",my_gg_s.sound_value);
    				bullet_s = (enemy_bullet_s)((GameObject)Instantiate(bullet,bullet_cannon1.transform.position,Quaternion.LookRotation(my_gg_s.transform.position-transform.position))).GetComponent("enemy_bullet_s");
    				bullet_s.my_camera = my_camera;
    				bullet_s.my_gg_s = my_gg_s;
    				bullet_s.speed = 4;
    				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
    				bullet_s.size = 13;
    				bullet_s = (enemy_bullet_s)((GameObject)Instantiate(bullet,bullet_cannon2.transform.position,Quaternion.LookRotation(my_gg_s.transform.position-transform.position))).GetComponent("enemy_bullet_s");
    				bullet_s.my_camera = my_camera;
    				bullet_s.my_gg_s = my_gg_s;
    				bullet_s.speed = 4;
    				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
    				bullet_s.size = 13;
    			}
    			if (step == 500) {
    				step = 0;
    				mode = 2;
    				// Set to 100 so that mode 2, running this same frame, increments it past 100
    				// and spawns its first wave at once.
    				bullet_rel = 100;
    			}
    		}
    		// smooth_move_process is not called here, so the boss holds position and any move left
    		// from mode 1 resumes in mode 3. Waves come at steps 0, 101, 202, 303, 404 and 505,
    		// six per phase.
    		if (mode == 2) {
    			bullet_rel++;
    			if (bullet_rel > 100) {
    				bullet_rel = 0;
    				enemy11_attack();
    			}
    			// Step is 0 here, so mode 3's one-time setup below runs this same frame.
    			if (step == 600) {
    				mode = 3;
    				step = 0;
    			}
    		}
    		if (mode == 3) {
    			// Darkens the background through back_controller and attaches a laser as a child
    			// so it follows the boss.
    			if (step == 0) {
    				GameObject.Find("back_controller").SendMessage("set_color","black");
    				((GameObject)Instantiate(laser,transform.position,Quaternion.Euler(0f,0f,0f))).transform.parent = transform;
    			}
    			// Wider, faster wander than mode 0: 30 below to 30 above and 40 behind to 40 ahead
    			// of the camera; the first calls finish whatever move mode 1 left pending.
    			if (smooth_move_process()) smooth_move_target(new Vector3(0,my_camera.transform.position.y-30+Random.value*60,my_camera.transform.position.z-40+Random.value*80),0.03f);
    			// Eases the rotation 20% of the way back to identity each frame, clearing the tilt
    			// left by mode 1.
    			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(0f,0f,0f),0.2f);
    			if (step == 700) {
    				step = 0;
    				mode = 0;
    				// Destroys the first object found with the laser clone's name.
    				Destroy(GameObject.Find("boss5_laser(Clone)"));
    				GameObject.Find("back_controller").SendMessage("set_color","norm");
    				// Drops a bonus 150 ahead of the camera; Ceil(Random.value*2) gives index 1 or
    				// 2, or 0 in the rare case Random.value is exactly 0.
    				bonus_s = (bonus_base_s)((GameObject)Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0f,0f,0f))).GetComponent("bonus_base_s");
    				bonus_s.index = (int)Mathf.Ceil(Random.value*2);
    			}
    		}
    		// Damage and contact checks run every second frame, which also sets the tick rate of
    		// the per-hit counters inside them.
    		verefy_rel++;
    		if (verefy_rel == 2) {
    			verefy_rel = 0;
    			bullets_verefy();
    		}
    		flashing();
    		// Destroy takes effect at the end of the frame, so the end object still spawns at the
    		// boss's position and the GUI lines below still run.
    		if (hp <= 0) {
    			Destroy(gameObject);
    			Instantiate(end,transform.position,transform.rotation);
    			gui.show_boss_hp = 0;
    		}
    		gui.boss_hp = hp;
    	}

    	/// <summary>
    	/// Disabling the component stops Unity calling Update, freezing phase timers, movement,
    	/// firing, damage checks and flashing until play.
    	/// </summary>
    	public virtual void pause() { 
    		enabled = false;
    	}
    	
    	public virtual void play() {
    		enabled = true;
    	}	

    	/// <summary>
    	/// Hitboxes are boxes in y and z around the boss position; x is ignored.
    	/// </summary>
    	public virtual void bullets_verefy() {

    		float dist_y = 0;
    		float dist_z = 0;
    		// Every damage amount is divided by this, e.g. with boss_koeff 1 a fire hit at
    		// power_level 0 removes 38/4500, about 0.0084 hp.
    		float koeff = 4500*my_gg_s.boss_koeff;

    		all_fire = GameObject.FindGameObjectsWithTag("fire");
    		for (i=0;i<all_fire.Length;i++) {
    			dist_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
    			dist_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
    			// Fire uses a taller box, 67.5 in y and 22 in z; each hitting projectile is sent
    			// enemy_collision.
    			if (dist_y < size*1.5f && dist_z < size/2) {
    				hp -= (38 + (my_gg_s.power_level*6))/koeff;
    				all_fire[i].SendMessage("enemy_collision");
    			}
    		}	

    		// Weapon type 3 hurts while the player is within 45 in y and anywhere behind the boss
    		// in z, landing every other check, so every 4 frames.
    		if (my_gg_s.weapon_type == 3) {
    			dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);

    			if (dist_y < size && transform.position.z > my_gg_s.transform.position.z) {
    				damage_rel++;
    				if (damage_rel > 1) {
	    				damage_rel = 0;
    					hp -= (10 + (my_gg_s.power_level*2))/koeff;
    				}
    			}
    		}


    		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
    		for (i=0;i<all_simple_bullets.Length;i++) {
    			dist_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
    			dist_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
    			if (dist_y < size && dist_z < size/2) {
    				// Simple bullets scaled above 1 deal a fixed 15 before the divisor; others use
    				// the player's damage_calc.
    				if (all_simple_bullets[i].transform.localScale.x > 1) {
    					hp -= 15/koeff;
    				} else {
    					hp -= my_gg_s.damage_calc()/koeff;
    				}
    				all_simple_bullets[i].SendMessage("enemy_collision");	
    				
    			}
    		}

    		// Weapon type 4 is a 67.5 box in both axes, ticking 20 before the divisor every 4
    		// frames.
    		if (my_gg_s.weapon_type == 4) {
    			dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
    			dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
    			if (dist_y < size*1.5f && dist_z < size*1.5f) {
    				damage_rel++;
    				if (damage_rel > 1) {
    					damage_rel = 0;
    					hp -= 20/koeff;
    				}
    			}
    		}

    		// Ramming: if the player is alive, not invisible and has no kamikaze aura, touching
    		// the 45 box costs 20 hp, shifts screen_x by -20 and sets invisibility to 40, which
    		// blocks this check while it stays above 0.
    		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
    			dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
    			dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
    			if (dist_y < size && dist_z < size) {
    				my_gg_s.hp -= 20;
   					my_gg_s.screen_x -= 20;
   					my_gg_s.invisibility = 40;
    			}
    		}
    	}

    	/// <summary>
    	/// Shows white for one rendered frame per hp change: the hit frame swaps in white_mat and
    	/// drops flash to 1, the next frame drops it to 0 and restores self_mat, then -1 stops
    	/// further restores. Since flash starts at 0, the first Update also restores self_mat once.
    	/// </summary>
    	public virtual void flashing() {
    		if (pre_hp != hp) {
    			pre_hp = hp;
    			flash = 2;
    		}

    		if (flash > 0) {
    			if (flash == 2) {
    				foreach (Component rend in renderers) {
    					// Children named boss5_ef or boss5_laser keep their own materials.
    					if (rend.gameObject.name != "boss5_ef" && rend.gameObject.name != "boss5_laser") rend.renderer.material = white_mat;
    				}
    			}
    			flash--;
    		}
    		if (flash == 0) {
    			flash = -1;
    			foreach (Component rend in renderers) {
    				if (rend.gameObject.name != "boss5_ef" && rend.gameObject.name != "boss5_laser") rend.renderer.material = self_mat;
    			}
    		}
    	}

    	/// <summary>
    	/// Damage entry point for other objects; it is not divided by koeff, and flashing and the
    	/// death check react at the next Update.
    	/// </summary>
    	public virtual void hp_down(float value) {
    		hp -= value;
    	}

    	/// <summary>
    	/// Resets both axis speeds to 0; x is stored but smooth_move_process moves only in y and z.
    	/// Starting distances are rounded up and used to find the halfway points.
    	/// </summary>
    	public virtual void smooth_move_target(Vector3 position,float speed) {
    		smooth_move_vars[0] = position.x;
    		smooth_move_vars[1] = position.y;
    		smooth_move_vars[2] = position.z;
    		smooth_move_vars[4] = Mathf.Ceil(Mathf.Abs(transform.position.z - smooth_move_vars[2]));
    		smooth_move_vars[3] = Mathf.Ceil(Mathf.Abs(transform.position.y - smooth_move_vars[1]));
    		smooth_move_vars[6] = 0;
    		smooth_move_vars[5] = 0;
    		smooth_move_vars[7] = speed;
    	}

    	/// <summary>
    	/// Each axis accelerates by slot 7 per frame until within half its starting distance, then
    	/// decelerates, and is done when its speed reaches 0. E.g. 40 units in z at 0.02: speeds
    	/// 0.02, 0.04 and so on cover 20 units in 45 frames, then slow down. Steps are not clamped,
    	/// so it can overshoot.
    	/// </summary>
    	public virtual bool smooth_move_process() {
    		bool ret = false;
    		int end_y = 0;
    		int end_z = 0;
    		float dist_z = Mathf.Abs(transform.position.z - smooth_move_vars[2]);
    		float dist_y = Mathf.Abs(transform.position.y - smooth_move_vars[1]);
    		if (dist_z > smooth_move_vars[4]/2) {
    			smooth_move_vars[6] += smooth_move_vars[7];
    		} else {
    			smooth_move_vars[6] -= smooth_move_vars[7];
    			if (smooth_move_vars[6] <= 0) {
    				smooth_move_vars[6] = 0;
    				end_z = 1;
    			}
    		}
    		// A zero starting distance fails the halfway test at once, so that axis reports done
    		// on the first call.
    		if (dist_y > smooth_move_vars[3]/2) {
    			smooth_move_vars[5] += smooth_move_vars[7];
    		} else {
    			smooth_move_vars[5] -= smooth_move_vars[7];
    			if (smooth_move_vars[5] <= 0) {
    				smooth_move_vars[5] = 0;
    				end_y = 1;
    			}
    		}
    		Vector3 pos;
    		// Direction is rechecked against the target each frame, so after an overshoot the boss
    		// heads back with its remaining speed.
    		if (transform.position.z < smooth_move_vars[2]) {
    			pos = transform.position;
    			pos.z += smooth_move_vars[6];
    			transform.position = pos;
    		}
    		if (transform.position.z > smooth_move_vars[2]) {
    			pos = transform.position;
    			pos.z -= smooth_move_vars[6];
    			transform.position = pos;
    		}
    		if (transform.position.y < smooth_move_vars[1]) {
    			pos = transform.position;
    			pos.y += smooth_move_vars[5];
    			transform.position = pos;
    		}
    		if (transform.position.y > smooth_move_vars[1]) {
    			pos = transform.position;
    			pos.y -= smooth_move_vars[5];
    			transform.position = pos;
    		}
    		
    		if (end_y == 1 && end_z == 1) ret = true;
    		if (smooth_move_vars[7] == 0) ret = true;
    		return ret; 
    	}

    	/// <summary>
    	/// Spawns enemy11 pairs in five fixed rows, leaving one row empty: enemy11_num is 1 +
    	/// Ceil(Random.value*3), so 2 to 4, or 1 only when Random.value is exactly 0, and row 5
    	/// always spawns.
    	/// </summary>
    	public virtual void enemy11_attack() {
    		int enemy11_num = (int)(1+Mathf.Ceil(Random.value*3));
    		if (enemy11_num != 1) {
    			// Row y is -30 + 10*k, here -100, giving a pair at -70 and -130; the other rows
    			// sit at -50, 0, 50 and 100. y is absolute while z is 130 ahead of the camera.
    			y=-7;y=-30+10*y;
    			enemy11_first_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y+30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_first_s.my_gg_s = my_gg_s;
    			enemy11_first_s.my_camera = my_camera;
    			enemy11_first_s.speed = 3.5f;
    			// The upper enemy of each pair is marked first and scaled 1.25; both are then
    			// linked to each other through second.
    			enemy11_first_s.first = enemy11_first_s.gameObject;
    			enemy11_first_s.scale = 1.25f;
    			enemy11_first_s.hp = 100;
    			enemy11_first_s.size = 10;
    			enemy11_second_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y-30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_second_s.my_gg_s = my_gg_s;
    			enemy11_second_s.my_camera = my_camera;
    			enemy11_second_s.speed = 3.5f;
    			enemy11_second_s.hp = 100;
    			enemy11_second_s.size = 10;
    			enemy11_first_s.second = enemy11_second_s.gameObject;
    			enemy11_second_s.second = enemy11_first_s.gameObject;
    		}
    		if (enemy11_num != 2) {
    			y=-2;y=-30+10*y;
    			enemy11_first_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y+30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_first_s.my_gg_s = my_gg_s;
    			enemy11_first_s.my_camera = my_camera;
    			enemy11_first_s.speed = 3.5f;
    			enemy11_first_s.first = enemy11_first_s.gameObject;
    			enemy11_first_s.scale = 1.25f;
    			enemy11_first_s.hp = 100;
    			enemy11_first_s.size = 10;
    			enemy11_second_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y-30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_second_s.my_gg_s = my_gg_s;
    			enemy11_second_s.my_camera = my_camera;
    			enemy11_second_s.speed = 3.5f;
    			enemy11_second_s.hp = 100;
    			enemy11_second_s.size = 10;
    			enemy11_first_s.second = enemy11_second_s.gameObject;
    			enemy11_second_s.second = enemy11_first_s.gameObject;
    		}
    		if (enemy11_num != 3) {
    			y=3;y=-30+10*y;
    			enemy11_first_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y+30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_first_s.my_gg_s = my_gg_s;
    			enemy11_first_s.my_camera = my_camera;
    			enemy11_first_s.speed = 3.5f;
    			enemy11_first_s.first = enemy11_first_s.gameObject;
    			enemy11_first_s.scale = 1.25f;
    			enemy11_first_s.hp = 100;
    			enemy11_first_s.size = 10;
    			enemy11_second_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y-30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_second_s.my_gg_s = my_gg_s;
    			enemy11_second_s.my_camera = my_camera;
    			enemy11_second_s.speed = 3.5f;
    			enemy11_second_s.hp = 100;
    			enemy11_second_s.size = 10;
    			enemy11_first_s.second = enemy11_second_s.gameObject;
    			enemy11_second_s.second = enemy11_first_s.gameObject;
    		}
    		if (enemy11_num != 4) {
    			y=8;y=-30+10*y;
    			enemy11_first_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y+30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_first_s.my_gg_s = my_gg_s;
    			enemy11_first_s.my_camera = my_camera;
    			enemy11_first_s.speed = 3.5f;
    			enemy11_first_s.first = enemy11_first_s.gameObject;
    			enemy11_first_s.scale = 1.25f;
    			enemy11_first_s.hp = 100;
    			enemy11_first_s.size = 10;
    			enemy11_second_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y-30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_second_s.my_gg_s = my_gg_s;
    			enemy11_second_s.my_camera = my_camera;
    			enemy11_second_s.speed = 3.5f;
    			enemy11_second_s.hp = 100;
    			enemy11_second_s.size = 10;
    			enemy11_first_s.second = enemy11_second_s.gameObject;
    			enemy11_second_s.second = enemy11_first_s.gameObject;
    		}	
    		if (enemy11_num != 5) {
    			y=13;y=-30+10*y;
    			enemy11_first_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y+30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_first_s.my_gg_s = my_gg_s;
    			enemy11_first_s.my_camera = my_camera;
    			enemy11_first_s.speed = 3.5f;
    			enemy11_first_s.first = enemy11_first_s.gameObject;
    			enemy11_first_s.scale = 1.25f;
    			enemy11_first_s.hp = 100;
    			enemy11_first_s.size = 10;
    			enemy11_second_s = (enemy11_s)((GameObject)Instantiate(enemy11,new Vector3(0,y-30,my_camera.transform.position.z+130),Quaternion.Euler(0f,0f,0f))).GetComponent("enemy11_s");
    			enemy11_second_s.my_gg_s = my_gg_s;
    			enemy11_second_s.my_camera = my_camera;
    			enemy11_second_s.speed = 3.5f;
    			enemy11_second_s.hp = 100;
    			enemy11_second_s.size = 10;
    			enemy11_first_s.second = enemy11_second_s.gameObject;
    			enemy11_second_s.second = enemy11_first_s.gameObject;
    		}
    	}
}
