/*
 * Runs a boss fight as a frame-counted state machine. Start places the boss above the camera and
 * begins its first glide. Update then moves through mode 0 (entry glide), mode 1 (slow approach
 * and turn), mode 2 (aimed bursts and bullet fans from the arm), mode 3 (eye lasers) and mode 4
 * (rocket rain), which leads back to mode 0. One step counter, reset at each mode change, times
 * every event, and smooth_move_target and smooth_move_process share smooth_move_vars to drive each
 * glide. Every second frame bullets_verefy applies hits from player fire using tags and box
 * distances, and flashing turns the model white for a frame whenever hp changes.
 */
using UnityEngine;

[System.Serializable]
public class boss3_s : MonoBehaviour {
	private int i;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	/// <summary>
	/// The hit boxes in bullets_verefy are built from this value: 45 by 22 (y by z) for plain
	/// bullets and 67.5 by 22 for fire, because size/2 is integer division.
	/// </summary>
	private int size = 45; //collider container radius
	
	public float hp = 10;
	private int under_electro = 0;
	/// <summary>
	/// Frame counter that limits bullets_verefy to every second Update.
	/// </summary>
	private int verefy_rel = 0;
	
	public Material white_mat;  //colors of flashing  
	private Material self_mat;	
	private Component[] renderers;
	private Renderer curr_rend;	
	/// <summary>
	/// The value 2 means a hit was just seen, 1 means white is showing, 0 triggers the restore, and
	/// -1 means idle.
	/// </summary>
	private int flash = 0; //is flashing enemy or not 
	private float pre_hp; // preview hp. checking is hit..    
	private GameObject my_camera; //reference on main camera
	private gg_s my_gg_s;
	/// <summary>
	/// Current phase, 0 to 4. The phase checks in Update are separate ifs, not else-ifs, so a phase
	/// set mid-frame runs its block in that same Update.
	/// </summary>
	private int mode = 0;
	/// <summary>
	/// Frames spent in the current mode. It is incremented once at the end of each Update.
	/// </summary>
	private int step;
	public GameObject arm;
	public GameObject bullet;
	public GameObject rocket;
	
	private boss3_rocket_s rocket_s;
	
	private enemy_bullet_s bullet_s;
	/// <summary>
	/// Shot timer shared by modes 2 and 4. Each stage resets it before the next one uses it.
	/// </summary>
	private int bullet_rel = 0;
	private gameplay_gui_s gui;
	
	
	/// <summary>
	/// Layout: [0..2] hold target x, y and z; [3] and [4] hold the starting y and z distances; [5]
	/// and [6] hold the current y and z speeds; [7] holds the acceleration per frame.
	/// </summary>
	private float[] smooth_move_vars = new float[10]; //smooth moving variables
	
	public GameObject bonus;
	public int bonus_rel;
	private bonus_base_s bonus_s;
	
	/// <summary>
	/// Ramped up to about 0.05 in mode 1. The speed parameter of smooth_move_target is a separate
	/// value.
	/// </summary>
	private float speed = 0.0f;
	/// <summary>
	/// Pitch in degrees, written to the arm's local x rotation. It is eased toward aim targets in
	/// modes 2 and 3 and swept downward in mode 4.
	/// </summary>
	private float arm_angle = 90;
	private GameObject eye1;
	private GameObject eye2;
	public GameObject eye_ef;
	public GameObject laser;
	private GameObject laser1;
	private GameObject laser2;
	private GameObject laser3;
	
	private int rocket_z = -100;

	/// <summary>
	/// Halves the rate of the contact-style damage in bullets_verefy: damage lands only when this
	/// counter passes 1.
	/// </summary>
	private int damage_rel = 0;
	
	public GameObject end;
	public GameObject sound_shot;
	public GameObject sound_rocket;
	 
	/// <summary>
	/// Every phase of Update reads my_camera, my_gg_s and gui, which are looked up here, so Start
	/// must run before the first Update.
	/// </summary>
	public void Start () { 
	 
	 	gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;	
	 	gui.show_boss_hp = 1;
	 	
	 	my_camera = GameObject.Find("camera");
	 	my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	 	 
	 	pre_hp = hp;
	 	
		renderers = transform.gameObject.GetComponentsInChildren(typeof(Renderer)); 
	  	// self_mat comes from the first renderer found. flashing later writes it back onto every
	  	// renderer it whitened.
	  	self_mat = renderers[0].renderer.material;
	 	
	 	// The boss starts 140 above and 80 ahead of the camera, then glides to 10 below and 110
	 	// ahead. Mode 0 waits for this glide to finish.
	 	Vector3 start_pos = transform.position;
	 	start_pos.x = 0;
	 	start_pos.y = my_camera.transform.position.y + 140;
	 	start_pos.z = my_camera.transform.position.z + 80;
	 	transform.position = start_pos;
	 
	 	smooth_move_target(new Vector3(0, my_camera.transform.position.y - 10, my_camera.transform.position.z + 110), 0.005f);
	 	transform.rotation = Quaternion.Euler(0,90,0); 
	 	
	 	
	 	// The eye effects sit at fixed offsets and are parented so they follow the boss. They emit
	 	// only during the laser phase.
	 	eye1 = (GameObject)Instantiate(eye_ef, transform.position + new Vector3(8.03992f, 38,-5.606159f), Quaternion.Euler(0,0,0));
	 	eye2 = (GameObject)Instantiate(eye_ef, transform.position + new Vector3(8.03992f, 38,6.256208f), Quaternion.Euler(0,0,0));  		
	 	eye1.transform.parent = transform; 
	 	eye2.transform.parent = transform;
	 	
	 	eye1.particleEmitter.emit = false;
	 	eye2.particleEmitter.emit = false;
	 	
	 	my_gg_s.enemy_created ++;
	 	
	 	audio.volume = my_gg_s.sound_value;
	 	
	} //function
		
	 
	 
	public void Update(){  
		// koeff only sets the fan bullet speed in mode 2: (int)2.5 gives 2.
		float koeff = 2.5f;
		
		// Entry phase: shakes the screen until the glide set by Start or by mode 4 finishes.
		if (mode==0) {
			my_gg_s.quake = 2;
			if (smooth_move_process() ) {
				// step is zeroed and mode 1 runs later in this same frame, so its step == 0 setup
				// is reached.
				mode = 1;
				step = 0;
			}
		}
		
		
		// Approach phase: retargets 30 closer at step 0, turns toward 160 degrees, and after 100
		// frames starts the attack with a faster glide.
		if (mode == 1) { 
			if (step == 0) smooth_move_target(new Vector3(0, my_camera.transform.position.y - 10, my_camera.transform.position.z + 80), 0.003f);
			 my_gg_s.quake = 0.5f; 
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,160,0), 0.02f); 
			if (speed < 0.05f) speed+= 0.001f;
			
			smooth_move_process(); 
			if (step == 100) {
				mode = 2;
				step = 0; 
				smooth_move_target(new Vector3(0, my_camera.transform.position.y - 15, my_camera.transform.position.z + 80), 0.04f); 
			}
			
		} //mode
		
		
		float bullet_rotate = 0;
		
		if (mode==2) {
			
			
			bullet_rotate=0;
			// When a glide ends, a new random point is picked: y from camera-25 to camera+10, z
			// from camera+60 to camera+100.
			if (smooth_move_process()) smooth_move_target(new Vector3(0, my_camera.transform.position.y - 25 + Random.value * 35, my_camera.transform.position.z + 80 - 20 + Random.value * 40), 0.01f);
			if (step < 490) { 
				if (step == 100) { 
					// Spawns a single bonus 150 ahead of the camera at frame 100 of the attack.
					bonus_s = ((GameObject)Instantiate(bonus, new Vector3(0, my_camera.transform.position.y, my_camera.transform.position.z + 150), Quaternion.Euler(0,0,0))).GetComponent("bonus_base_s") as bonus_base_s;
					bonus_s.index = 1;
				} 
				 
				// Angle in the y-z plane between the arm and the player, converted to degrees. The
				// arm closes 1/20 of the gap each frame, so it lags behind a moving player.
				bullet_rotate = Mathf.Atan2(arm.transform.position.y - my_gg_s.transform.position.y, arm.transform.position.z - my_gg_s.transform.position.z);
				bullet_rotate = bullet_rotate * 180.0f/3.141593f;
			
					 
				arm_angle -= (arm_angle - bullet_rotate)/20;
				 
				
				bullet_rel ++;
				// Fires bursts of four shots 10 frames apart. After the shot at 130 the counter
				// drops to 30, so the next burst starts 70 frames later, giving one burst per 100
				// frames.
				if (bullet_rel == 100 || bullet_rel == 110 || bullet_rel == 120 || bullet_rel == 130) {
					((GameObject)Instantiate(sound_shot, new Vector3(0,0,0), Quaternion.Euler(0,0,0))).SendMessage("set_volume", my_gg_s.sound_value);
					// The shot pitch mirrors the arm pitch around 180. The side offset of 25 and
					// the forward step of 25 move the spawn point away from the arm's pivot.
					bullet_s =  ((GameObject)Instantiate(bullet, arm.transform.position + new Vector3(25,0,0), Quaternion.Euler(180-arm.transform.localRotation.eulerAngles.x,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
					bullet_s.transform.Translate(Vector3.forward * 25);
					bullet_s.my_camera = my_camera;
					bullet_s.my_gg_s = my_gg_s; 
					bullet_s.transform.localScale += new Vector3(1,3,1);
					bullet_s.speed = 4;
					bullet_s.size = 10;
					if (bullet_rel == 130) bullet_rel = 30;
				} 
				// Zeroed so the fan stage keeps its own count. Counting resumes at step 501, so
				// the first fan fires at step 560.
				if (step == 489) bullet_rel = 0;
			} 
			if (step > 500 && step < 800)
			{  
				// Second stage: the arm eases back to level (0 degrees).
				bullet_rotate = 0;
				bullet_rotate = bullet_rotate * 180.0f/3.141593f; 
				arm_angle -= (arm_angle - bullet_rotate)/20;
				
				bullet_rel ++;
				// Fires three fans per 100-frame cycle, at counts 60, 80 and 100.
				if (bullet_rel == 60 || bullet_rel == 80 || bullet_rel == 100) {
					for (i=0;i<8;i++) {
						((GameObject)Instantiate(sound_shot, new Vector3(0,0,0), Quaternion.Euler(0,0,0))).SendMessage("set_volume", my_gg_s.sound_value);
						// Each fan has eight bullets at pitches from 135 to 240 degrees, in
						// 15-degree steps.
						bullet_s =  ((GameObject)Instantiate(bullet, arm.transform.position + new Vector3(25,0,0), Quaternion.Euler(135 + i * 15,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						bullet_s.transform.Translate(Vector3.forward * 25);
						bullet_s.my_camera = my_camera;
						bullet_s.my_gg_s = my_gg_s; 
						bullet_s.transform.localScale += new Vector3(1,2,1);
						bullet_s.speed = (int)koeff;
						bullet_s.size = 7;
					} 
					if (bullet_rel == 100) bullet_rel = 0;
				} 
			} //bullets_stage_2
			arm.transform.localRotation = Quaternion.Euler(arm_angle,0,0);	
			
			// After 1000 frames the boss switches to lasers, and the eyes start emitting.
			if (step == 1000) {
				step = 0;
				mode = 3;
				
				eye1.particleEmitter.emit = true;
	 			eye2.particleEmitter.emit = true;
	 			
			} 
			 
			
		} //mode
		
		// Laser phase: lasers spawn at eye2 at frames 100, 150 and 200, follow it each frame, and
		// are sent start_turn at frame 250.
		if (mode == 3) {	
			if (smooth_move_process()) smooth_move_target(new Vector3(0, my_camera.transform.position.y - 25 + Random.value * 35, my_camera.transform.position.z + 100 - 20 + Random.value * 20), 0.01f);
			if (step == 100) { 
				GameObject.Find("back_controller").SendMessage("set_color", "black");
				laser1 = (GameObject)Instantiate(laser, eye2.transform.position, Quaternion.Euler(0,0,0));
			}
			if (step == 150) { 
				laser2 = (GameObject)Instantiate(laser, eye2.transform.position, Quaternion.Euler(330,0,0));
			}
			if (step == 200) { 
				laser3 = (GameObject)Instantiate(laser, eye2.transform.position, Quaternion.Euler(300,0,0));
			}
			// The phase ends once the first laser object is gone, as Unity's null check reports
			// for destroyed objects. The boss then glides to 150 above the camera.
			if (step > 100) if (laser1 == null) {
				mode = 4;
				step = 0;
				GameObject.Find("back_controller").SendMessage("set_color", "norm");
				eye1.particleEmitter.emit = false;
	 			eye2.particleEmitter.emit = false;
	 			smooth_move_target(new Vector3(0, my_camera.transform.position.y + 150, my_camera.transform.position.z), 0.003f);
			} else laser1.transform.position = eye2.transform.position;
			if (step > 150) laser2.transform.position = eye2.transform.position;
			if (step > 200) laser3.transform.position = eye2.transform.position;
			
			if (step == 250) {
				laser1.SendMessage("start_turn");
				laser2.SendMessage("start_turn");
				laser3.SendMessage("start_turn");
				
			}
			
			// The arm eases back toward 90 degrees, closing 1/40 of the gap per frame.
			arm_angle -= (arm_angle - 90 )/40;
			arm.transform.localRotation = Quaternion.Euler(arm_angle,0,0);
		}
		
		

		
		// Rocket phase: the arm sweeps down 2 degrees per frame, so from 90 it reaches -90 in 90
		// frames.
		if (mode == 4) {
			if (arm_angle > -90)arm_angle -=2;
			arm.transform.localRotation = Quaternion.Euler(arm_angle,0,0);
			if (step > 300 && step < 400) {
				bullet_rel ++;
				// Drops one rocket every 11 frames during steps 301 to 399. Each starts 140 above
				// the camera, on a random side up to 300 away in z, tilted +45 with dir 0 or -45
				// with dir 1.
				if (bullet_rel > 10) {
					bullet_rel = 0;
					 
					if (Random.value > 0.5f) {
						((GameObject)Instantiate(sound_rocket, new Vector3(0,0,0), Quaternion.Euler(0,0,0))).SendMessage("set_volume", my_gg_s.sound_value);
						rocket_s = ((GameObject)Instantiate(rocket, new Vector3(0, my_camera.transform.position.y + 140, transform.position.z + Random.value * 300), Quaternion.Euler(45,0,0))).GetComponent("boss3_rocket_s") as boss3_rocket_s;
						rocket_s.my_gg_s = my_gg_s;
						rocket_s.dir = 0;
						rocket_s.my_camera = my_camera;
						rocket_s.my_gg_s = my_gg_s;
					} else {
						((GameObject)Instantiate(sound_rocket, new Vector3(0,0,0), Quaternion.Euler(0,0,0))).SendMessage("set_volume", my_gg_s.sound_value);
						rocket_s = ((GameObject)Instantiate(rocket, new Vector3(0, my_camera.transform.position.y + 140, transform.position.z - Random.value * 300), Quaternion.Euler(-45,0,0))).GetComponent("boss3_rocket_s") as boss3_rocket_s;
						rocket_s.my_gg_s = my_gg_s;
						rocket_s.dir = 1;
						rocket_s.my_camera = my_camera;
						rocket_s.my_gg_s = my_gg_s;
					}
				}
			}
			
			smooth_move_process();
			// Loops back once no spawned rocket remains, found by its clone name. Setting step to
			// -1 makes it 0 after the increment below, and the glide and rotation match Start.
			if (step > 400 && GameObject.Find("boss3_rocket(Clone)") == null) {
				mode = 0;
				bullet_rel = 0;
				rocket_z = -100;
				step = -1;
				smooth_move_target(new Vector3(0, my_camera.transform.position.y - 10, my_camera.transform.position.z + 110), 0.005f);
	 			transform.rotation = Quaternion.Euler(0,90,0); 
			}
			
		} //mode
		
		
		step++;
		
		// Hit checks run every second frame.
		verefy_rel ++;
		if (verefy_rel == 2) {
			verefy_rel = 0;
			bullets_verefy();
		}
		
		
		flashing();
		if (hp <= 0) {
			// Destroy takes effect after this frame, so transform.position is still valid for
			// spawning end below.
			Destroy(transform.gameObject);
			
			if (laser1 != null) Destroy(laser1.gameObject);
			if (laser2 != null) Destroy(laser2.gameObject);
			if (laser3 != null) Destroy(laser3.gameObject);
			
			Instantiate(end, transform.position, transform.rotation);
			gui.show_boss_hp = 0;
		} //hp <=0
		
		gui.boss_hp = hp;
		
	} 
	
	
	public void pause() {
		this.enabled = false;
	}
	
	public void play() {
		this.enabled = true;
	}
	
	
	public void bullets_verefy () {
		 float distance_z = 0;
		 float distance_y = 0; 
		 // All damage to the boss is divided by 6000 times boss_koeff. For example, with
		 // boss_koeff 1 and power_level 2, one fire hit costs (38+12)/6000, about 0.0083 of the
		 // default 10 hp.
		 float koeff = 6000*my_gg_s.boss_koeff;
		
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for (i=0;i<all_fire.Length;i++) {
			distance_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			distance_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			// Fire hit box: under 67.5 in y and under 22 in z. Each hit object is sent
			// enemy_collision.
			if (distance_y < size * 1.5f && distance_z < size/2) {
				hp-=(38+my_gg_s.power_level*6)/koeff;
				all_fire[i].SendMessage("enemy_collision");
			} 
		} //ray_gun
		
		// Weapon 3 hits whenever the player is within 45 in y and the boss is further along z,
		// with no z range limit. damage_rel lets it land on every second check, which is every
		// fourth frame.
		if (my_gg_s.weapon_type == 3) {
			distance_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (distance_y < size) {
 				if (transform.position.z > my_gg_s.transform.position.z) {
					damage_rel++;
					if (damage_rel>1) {
						damage_rel = 0;
						hp-=(10+my_gg_s.power_level*2)/koeff;
					}
				} 
			}
		} //my_gg.weapon_type == 3
		
 
		
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i=0;i<all_simple_bullets.Length;i++) {
			distance_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			distance_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if (distance_y < size && distance_z < size/2) {
				// Bullets scaled up in x cost a flat 15, and all others use the player's
				// damage_calc.
				if (all_simple_bullets[i].transform.localScale.x > 1) hp-=15/koeff;
				else hp-=my_gg_s.damage_calc()/koeff;
				all_simple_bullets[i].SendMessage("enemy_collision");
			} 
		} //all_simple_bullets
		
		// Weapon 4 hits by proximity, within 67.5 on both axes. It deals 20 per landed tick, at
		// the same halved rate.
		if (my_gg_s.weapon_type == 4) {
			distance_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			distance_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (distance_y < size * 1.5f && distance_z < size * 1.5f) {
				damage_rel++;
				if (damage_rel>1) {
					damage_rel = 0;
					hp-=20/koeff;
				}
			}
		} //my_gg.weapon_type == 4
		
		// Body contact costs the player 20 hp and 20 screen_x, then sets invisibility to 40. That
		// blocks this branch until invisibility falls to 0 or below.
		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
			distance_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			distance_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (distance_y < size && distance_z < size) {
				my_gg_s.hp-=20;
				my_gg_s.screen_x-=20;
				my_gg_s.invisibility = 40;
			}
		} 
		
		 
	}
	
	/// <summary>
	/// Turns every renderer not named foot_ef or eye white for one frame after any hp change. flash
	/// goes from 2 to 1 on the hit frame; the next frame takes it to 0, restores self_mat and parks
	/// flash at -1. The first call, with flash at 0, also writes self_mat to all of them.
	/// </summary>
	public void flashing () {
		
		if (pre_hp != hp) {			
			pre_hp = hp;
			flash = 2;
		} //pre_hp != hp
	 
	if (flash > 0) {
		if (flash == 2) {
			foreach (Component rend in renderers) {
				if (rend.gameObject.name != "foot_ef" && rend.gameObject.name != "eye") rend.renderer.material = white_mat;
			}
		}
		flash--;	
	}	
		
	if (flash == 0) {
		flash = -1;
		foreach (Component rend in renderers) {
			if (rend.gameObject.name != "foot_ef"  && rend.gameObject.name != "eye") rend.renderer.material = self_mat;
		} 
	}	
		
	}
	
	
	/// <summary>
	/// Direct damage from other objects. The next Update's flashing and death check pick up the
	/// change.
	/// </summary>
	public void hp_down(float value) {
		hp-=value;
	}
	
	/// <summary>
	/// Starts a glide toward position. The x value is stored, but smooth_move_process never moves
	/// along x. Distances are rounded up and speeds reset, so each call restarts the acceleration.
	/// </summary>
	public void smooth_move_target (Vector3 position, float speed) {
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
	/// Moves one frame along a triangular speed profile per axis: speed grows by [7] while more
	/// than half the starting distance remains, then shrinks, and the axis counts as stopped once
	/// speed reaches 0. For example, with a z distance of 30 and acceleration 0.01, speed builds
	/// until 15 remain, then drains. Returns true only when both axes stopped in this call, or when
	/// acceleration is 0.
	/// </summary>
	public bool smooth_move_process () {
		bool output = false;
		int stop = 0;
		int stop_both = 0;
		float distance_z = Mathf.Abs(transform.position.z - smooth_move_vars[2]);
		float distance_y = Mathf.Abs(transform.position.y - smooth_move_vars[1]);
		
		// A zero starting distance goes straight to the slowing branch, so that axis reports
		// stopped on the first call.
		if (distance_z > smooth_move_vars[4]/2) smooth_move_vars[6]+=smooth_move_vars[7];
		else {
			smooth_move_vars[6]-=smooth_move_vars[7];
			if (smooth_move_vars[6]<=0) {
				smooth_move_vars[6]=0;
				stop = 1;			
			}
		}
		
		if (distance_y > smooth_move_vars[3]/2) smooth_move_vars[5]+=smooth_move_vars[7];
		else {
			smooth_move_vars[5]-=smooth_move_vars[7];
			if (smooth_move_vars[5]<=0) {
				smooth_move_vars[5]=0;
				stop_both = 1;	
			}		
		}
		
		
		 
		
		// Each axis steps toward the target by its current speed. An exact match leaves that axis
		// unmoved.
		if (transform.position.z < smooth_move_vars[2])	transform.position += new Vector3(0, 0, smooth_move_vars[6]);
		if (transform.position.z > smooth_move_vars[2]) transform.position -= new Vector3(0, 0, smooth_move_vars[6]);
		
		if (transform.position.y < smooth_move_vars[1]) transform.position += new Vector3(0, smooth_move_vars[5], 0);
		if (transform.position.y > smooth_move_vars[1]) transform.position -= new Vector3(0, smooth_move_vars[5], 0);

        
        	
        if (stop_both == 1 && stop == 1) output = true;
        if (smooth_move_vars[7]==0) output = true;
        return output;
				
	}
	
	
}
