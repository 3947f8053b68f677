/*
 * Drives a multi-part boss fight, one frame at a time. Each Update derives which armour parts are
 * exposed from hp, then advances the shared step counter through an attack mode (0 to 3, or the
 * final mode once both parts are gone). It also spawns bonuses and explosion bursts, checks hits
 * every second frame through bullets_verefy, and flashes the renderers when hp changes. The
 * player's gg_s, the camera and the gui found in Start are shared with every projectile spawned
 * here. Once hp reaches zero the boss removes itself and leaves an end object.
 */
using UnityEngine;

[System.Serializable]
public class boss4_s : MonoBehaviour {
	
	int i;
	GameObject[]all_bullets;
	GameObject[]all_electro;
	GameObject[]all_lasers;
	GameObject[]all_simple_bullets;
	GameObject[]all_fire;
	/// <summary>
	/// Half-length of the hit box along z; it shrinks from 170 to 100 to 50 as parts are destroyed,
	/// and bullets_verefy maps each of those values to a z offset for the box.
	/// </summary>
	float size_x = 170;
	float size_y = 22;
	/// <summary>
	/// Boss health on the scale that the damage formulas in bullets_verefy use, where a hit removes
	/// a few hundredths; it is also copied to the gui every frame.
	/// </summary>
	public float hp = 10;
	int under_electro;
	/// <summary>
	/// Frame counter that makes bullets_verefy run on every second Update.
	/// </summary>
	int verefy_rel;
	
	public Material white_mat;
	Material self_mat;
	Component[]renderers;
	Renderer curr_rend;
	/// <summary>
	/// Countdown for the hit flash: 2 means a change was just seen, 0 means restore the emission,
	/// and -1 means idle.
	/// </summary>
	int flash;
	float pre_hp;
	
	float gravity;
	float up_power;
	public float start_y;
	
	GameObject my_camera;
	gg_s my_gg_s;
	
	public GameObject mesh;
	
	/// <summary>
	/// Attack pattern while final_mode is 0: 0 aimed cannon fire, 1 rocket volley and choice of the
	/// next mode, 2 red lasers, 3 sweeping blue lasers.
	/// </summary>
	int mode = 0;
	/// <summary>
	/// Frame counter within the current mode or final cycle; every mode reads and resets it, so a
	/// change of mode must also set it to 0.
	/// </summary>
	int step = 0;
	public GameObject cannon1;
	public GameObject cannon2;
	public GameObject cannon3;
	public GameObject rocket;
	public GameObject bullet;
	float to_y;
	boss4_rocket_s rocket_s;
	enemy_bullet_s bullet_s;
	Vector3 pos;
	float dist_z;
	float dist_y;
	float speed_z;
	float speed_y;
	int bullet_rel = 0;
	float rot_speed;
	float bullet_angle1 = -30;
	float bullet_angle2 = 210;
	
	gameplay_gui_s gui;
	bonus_base_s bonus_s;
	int step2;
	public GameObject bonus;
	
	int damage_rel;
	
	public GameObject top1;
	public GameObject top2;
	/// <summary>
	/// 1 while hp is inside the band that exposes part 2. The one_activate flags remember the
	/// previous state, so each edge runs only once.
	/// </summary>
	int activate_part2 = 0;
	int activate_part3 = 0;
	int one_activate_part2;
	int one_activate_part3;
	public GameObject top_separate;
	public GameObject cannon1_point;
	int start_in_step;
	float angle;
	
	float x_rel;
	/// <summary>
	/// Random z offset from the camera that mode 0 drifts toward; it is redrawn every 50 frames.
	/// </summary>
	float x_change;
	
	int mode0_rel;
	public GameObject part1;
	
	GameObject boss4_gun1_ef;
	GameObject boss4_gun2_ef;
	
	/// <summary>
	/// Smoothed pitch for cannon3, which trails the direct aim so the laser turns gradually.
	/// </summary>
	float to_angle;
	
	public GameObject boss4_laser_red;
	public GameObject boss4_laser_blue;
	boss4_laser_blue_s boss4_laser_blue_s;
	public GameObject cannon2_point;
	
	/// <summary>
	/// Set to 1 once part 2 is destroyed; after that the mode machine is skipped.
	/// </summary>
	int final_mode;
	public GameObject exp;
	/// <summary>
	/// Frames left in an explosion burst; about half of those frames spawn a random explosion.
	/// </summary>
	int start_exp;
	public GameObject end;
	
	public GameObject sound_shot;
	public GameObject sound_rocket;
	public GameObject sound_laser;
	public GameObject sound_laser_shot;
	
	
	/// <summary>
	/// Caches the scene objects that Update and bullets_verefy use and registers the boss with the
	/// gui and the player script. The first renderer's material is kept, and the gun effect objects
	/// are found by name, so they must exist at spawn.
	/// </summary>
	void Start () {
		
		gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
		gui.show_boss_hp = 1;
		
		my_camera = GameObject.Find("camera");
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		pre_hp = hp;
		
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = renderers[0].renderer.material;
		my_gg_s.enemy_created++;
		
		boss4_gun1_ef = GameObject.Find("boss4_gun1_ef");
		boss4_gun2_ef = GameObject.Find("boss4_gun2_ef");
		
		audio.volume = my_gg_s.sound_value;
	}
	
	void Update () {
		Vector3 new_pos;
		
		float bullet_speed = 3.5f;
		if(start_in_step == 0) start_in_step = 1;
		
		//part2---------------------------------------
		if(hp>=0.8f==false&&hp<=0.3f==false) activate_part2 = 1;
		else activate_part2 = 0;
		// With the line above, part 2 is active while 0.3 < hp < 0.8 and part 3 while 0.4 < hp <
		// 0.9. As hp falls, part 3 opens first, then part 2, then part 3 closes at 0.4 and part 2
		// at 0.3.
		if(hp>=0.9f==false&&hp<=0.4f==false) activate_part3 = 1;
		else activate_part3 = 0;
		// On entering the part-2 band, the top plate is swapped for a separated copy at the same
		// pose. A short five-frame burst of explosions and a screen quake follow.
		if(activate_part2 == 1&&one_activate_part2 == 0) {
			one_activate_part2 = 1;
			Instantiate(top_separate,top1.transform.position,top1.transform.rotation);
			Destroy(top1);
			
			start_exp = 5;
			my_gg_s.quake = 4;
		}
		//part3---------------------------------------
		if(activate_part3 == 1&&one_activate_part3 == 0) {
			one_activate_part3 = 1;
			Instantiate(top_separate,top2.transform.position,top2.transform.rotation);
			Destroy(top2);
			
			start_exp = 5;
			my_gg_s.quake = 4;
		}
		// Part 3 leaving its band after being open means hp fell to 0.4 or below. The part is
		// blown up and the background is reset, and the hit box shrinks to 100, which moves its
		// centre by -35 in bullets_verefy.
		if(activate_part3 == 0&&one_activate_part3 == 1) {
			one_activate_part3 = 0;
			((GameObject)(Instantiate(exp,GameObject.Find("boss4_part3").transform.position+new Vector3(30,0,0),Quaternion.Euler(0,0,0)))).SendMessage("set_size",2);
			Destroy(GameObject.Find("boss4_part3"));
			GameObject.Find("back_controller").SendMessage("set_color","norm");
			
			size_x = 100;
			
			start_exp = 20;
		}
		
		// Part 2 closing means hp fell to 0.3 or below. This shrinks the box to 50 and switches to
		// final mode with step restarted, so the final cycle begins at step 1 after the increment
		// below.
		if(activate_part2 == 0&&one_activate_part2 == 1) {
			one_activate_part2 = 0;
			((GameObject)(Instantiate(exp,GameObject.Find("boss4_part2").transform.position+new Vector3(30,0,0),Quaternion.Euler(0,0,0)))).SendMessage("set_size",2);
			Destroy(GameObject.Find("boss4_part2"));
			GameObject.Find("back_controller").SendMessage("set_color","norm");
			
			size_x = 50;
			final_mode = 1;
			step = 0;
			
			start_exp = 20;
		}
		
		step++;
		// The final mode loops every 260 frames. Below step 120 the boss eases toward 250 ahead of
		// the camera, covering 1/90 of the gap per frame, and after step 140 it pulls back toward
		// 300 behind it. It fires a rocket on about 0.1% of frames and a five-bullet fan (0, 20,
		// 45, 65, 85 degrees) on every 51st frame.
		if(final_mode == 1) {
			//camera movement--------------------------
			if(step<120) {new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-250)/90; transform.position = new_pos;} else
			if(step>140) {new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z+300)/60; transform.position = new_pos;}
			if(step==260) step = 0;
			//bullets--------------------------
			if(Random.value>=0.001f==false) {
				((GameObject)(Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
				rocket_s = ((GameObject)(Instantiate(rocket,part1.transform.position+new Vector3(0,0,-20),Quaternion.Euler(180,0,0)))).GetComponent("boss4_rocket_s") as boss4_rocket_s;
				rocket_s.my_camera = my_camera;rocket_s.my_gg_s = my_gg_s;}
			bullet_rel++;
			if(bullet_rel>50) {
				bullet_rel = 0;
				((GameObject)(Instantiate(sound_shot,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
				bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.speed = 3;bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.Rotate(0,0,0);
				bullet_s.transform.Translate(Vector3.forward*5);
				bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
				bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.speed = 3;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.Rotate(20,0,0);
				bullet_s.transform.Translate(Vector3.forward*5);
				bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
				bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.speed = 3;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.Rotate(45,0,0);
				bullet_s.transform.Translate(Vector3.forward*5);
				bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
				bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.speed = 3;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.Rotate(65,0,0);
				bullet_s.transform.Translate(Vector3.forward*5);
				bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
				bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.speed = 3;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.Rotate(85,0,0);
				bullet_s.transform.Translate(Vector3.forward*5);
				bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
			}
		} else
		{
			//mode 0------------------------------------------------
			if(mode == 0) {
				//cannon rotation----------
				angle = Mathf.Atan2(cannon1.transform.position.y-my_gg_s.transform.position.y,cannon1.transform.position.z-my_gg_s.transform.position.z);
				// Atan2 of the y and z differences gives the pitch from cannon1 to the player in
				// radians; 57.29578 converts it to degrees, and the +45 offset lines it up with
				// the model.
				cannon1.transform.rotation = Quaternion.Euler((angle)*57.29578f+45,180,180);
				x_rel++;
				if(x_rel==50) {
					x_rel = 0;
					// Gives an offset in [-70, 0), so the boss wanders up to 70 units in front of
					// its camera-relative rest point.
					x_change = (-(70))+Random.value*(70);
				}
				new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-x_change)/60; transform.position = new_pos;
				// bullet_rel resets when it passes 15, so a single large bullet leaves every 16th
				// frame during steps 1 to 49.
				if(step<50) {
					bullet_rel++;
					if(bullet_rel>15) {
						bullet_rel = 0;
						((GameObject)(Instantiate(sound_shot,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
						
						bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						bullet_s.speed = 3;
						bullet_s.my_camera = my_camera;
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.Rotate(45,0,0);
						bullet_s.transform.Translate(Vector3.forward*5);
						bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(2,2,2);
					}
				}
				if(step>60&&step<120) {
					bullet_rel++;
					if(bullet_rel>40) {
						bullet_rel = 0;
						
						((GameObject)(Instantiate(sound_shot,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
						
						bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						// The cast truncates 3.5 to 3, so this spread has the same speed as the
						// other bullets.
						bullet_s.speed = ((int)(bullet_speed));
						bullet_s.my_camera = my_camera;
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.Rotate(20,0,0);
						bullet_s.transform.Translate(Vector3.forward*5);
						bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
						bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						bullet_s.speed = ((int)(bullet_speed));
						bullet_s.my_camera = my_camera;
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.Rotate(45,0,0);
						bullet_s.transform.Translate(Vector3.forward*5);
						bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
						bullet_s = ((GameObject)(Instantiate(bullet,cannon1_point.transform.position,cannon1.transform.rotation))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
						bullet_s.speed = ((int)(bullet_speed));
						bullet_s.my_camera = my_camera;
						bullet_s.my_gg_s = my_gg_s;
						bullet_s.transform.Rotate(65,0,0);
						bullet_s.transform.Translate(Vector3.forward*5);
						bullet_s.transform.localScale = bullet_s.transform.localScale+new Vector3(1.2f,1.2f,1.2f);
					}
				}
				// Each 150-step cycle counts once; after three cycles the boss moves on to the
				// rocket mode.
				if(step==150) {
					step = 0;
					mode0_rel++;
					if(mode0_rel==3) mode = 1;
				}
			}
			//mode 1----------------------------------------------------
			if(mode == 1) {
				//curr-------------------------------------------
				if(step<150) {new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-300)/60; transform.position = new_pos;} else
				{new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z+600)/300; transform.position = new_pos;}
				//bullets----------------------------------------
				if(step==260) {((GameObject)(Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
					// In mode 1 the boss first closes to 300 ahead of the camera, then drifts back
					// toward 600 behind it at 1/300 of the gap. Meanwhile four rockets leave at
					// steps 260 to 290, spaced 5 units apart in z.
					rocket_s = ((GameObject)(Instantiate(rocket,part1.transform.position+new Vector3(0,0,-20),Quaternion.Euler(180,0,0)))).GetComponent("boss4_rocket_s") as boss4_rocket_s;
					rocket_s.my_camera = my_camera;rocket_s.my_gg_s = my_gg_s;}
				if(step==270) {((GameObject)(Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
					rocket_s = ((GameObject)(Instantiate(rocket,part1.transform.position+new Vector3(0,0,-15),Quaternion.Euler(180,0,0)))).GetComponent("boss4_rocket_s") as boss4_rocket_s;
					rocket_s.my_camera = my_camera;rocket_s.my_gg_s = my_gg_s;}
				if(step==280) {((GameObject)(Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
					rocket_s = ((GameObject)(Instantiate(rocket,part1.transform.position+new Vector3(0,0,-10),Quaternion.Euler(180,0,0)))).GetComponent("boss4_rocket_s") as boss4_rocket_s;
					rocket_s.my_camera = my_camera;rocket_s.my_gg_s = my_gg_s;}
				if(step==290) {((GameObject)(Instantiate(sound_rocket,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
					rocket_s = ((GameObject)(Instantiate(rocket,part1.transform.position+new Vector3(0,0,-5),Quaternion.Euler(180,0,0)))).GetComponent("boss4_rocket_s") as boss4_rocket_s;
					rocket_s.my_camera = my_camera;rocket_s.my_gg_s = my_gg_s;}
				// At step 500 the next mode comes from the open parts. With part 3 open the later
				// assignment wins and picks mode 2; with both open, the nested else pairs with the
				// random test, giving mode 3 when the roll is above 0.5 and leaving mode 2
				// otherwise.
				if(step==500) {
					if(activate_part2 == 0&&activate_part3 == 0) {
						mode = 0;step = 0;mode0_rel = 0;
					}
					if(activate_part2 == 1) {
						mode = 3;mode0_rel = 0;step = 0;
					}
					if(activate_part3 == 1) {
						mode = 2;mode0_rel = 0;step = 0;
					}
					//random----
					if(activate_part3 == 1&&activate_part2 == 1) if(Random.value<=0.5f==false) {
						if(activate_part2 == 1) {
							mode = 3;mode0_rel = 0;step = 0;
						}
					} else
					{if(activate_part3 == 1) {
							mode = 2;mode0_rel = 0;step = 0;
						}
					}
				}
			}
			//mode 2-----------------------------------------
			if(mode == 2) {
				//curr------
				new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-130)/100; transform.position = new_pos;
				//cannon3-----
				angle = Mathf.Atan2(cannon3.transform.position.y-my_gg_s.transform.position.y,cannon3.transform.position.z-my_gg_s.transform.position.z);
				angle *= 57.29578f;
				angle += 90;
				to_angle -= (to_angle-angle)/30;
				cannon3.transform.rotation = Quaternion.Euler(to_angle,180,180);
				if(step==100) {
					boss4_gun2_ef.particleEmitter.emit = true;
					GameObject.Find("back_controller").SendMessage("set_color","black");
				}
				// Five red lasers, 100 frames apart, are parented to cannon3, so each one follows
				// the cannon as it keeps turning.
				if(step==130||step==230||step==330||step==430||step==530)
				((GameObject)(Instantiate(boss4_laser_red,cannon3.transform.position,cannon3.transform.rotation))).transform.parent = cannon3.transform;
				if(step==700) {GameObject.Find("back_controller").SendMessage("set_color","norm");
					boss4_gun2_ef.particleEmitter.emit = false;
				}
				//camera-----------
				if(step>720) {new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-300)/60; transform.position = new_pos;}
				// The mode ends at step 900, or at once when part 3 closes, so lasers stop as soon
				// as hp leaves its band.
				if(step==900) {mode = 0;step = 0;mode0_rel = 0;}
				if(activate_part3 == 0) {mode = 0;mode0_rel = 0;step = 0;}
			}
			//mode 3--------------------------------------
			if(mode == 3) {
				// Mode 3 holds 30 ahead of the camera until step 630. Cannon2 eases between -179
				// and 0 degrees of pitch in three 150-step sweeps. A blue laser leaves every 13th
				// frame between steps 121 and 599, angled by wherever the cannon points at that
				// moment.
				if(step<630) {new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-30)/100; transform.position = new_pos;}
				if(step == 100) {
					boss4_gun1_ef.particleEmitter.emit = true;
					GameObject.Find("back_controller").SendMessage("set_color","black");
				}
				if(step>150&&step<300) cannon2.transform.rotation = Quaternion.Lerp(cannon2.transform.rotation,Quaternion.Euler(-(179),0,0),0.02f);
				if(step>300&&step<450) cannon2.transform.rotation = Quaternion.Lerp(cannon2.transform.rotation,Quaternion.Euler(0,0,0),0.02f);
				if(step>450&&step<600) cannon2.transform.rotation = Quaternion.Lerp(cannon2.transform.rotation,Quaternion.Euler(-(179),0,0),0.02f);
				if(step>120&&step<600) {
					bullet_rel++;
					if(bullet_rel>12) {
						bullet_rel = 0;
						((GameObject)(Instantiate(sound_laser_shot,Vector3.zero,Quaternion.Euler(0,0,0)))).SendMessage("set_volume",my_gg_s.sound_value);
						boss4_laser_blue_s = ((GameObject)(Instantiate(boss4_laser_blue,cannon2_point.transform.position,cannon2.transform.rotation))).GetComponent("boss4_laser_blue_s") as boss4_laser_blue_s;
						boss4_laser_blue_s.speed = 5;
						boss4_laser_blue_s.my_camera = my_camera;
						boss4_laser_blue_s.my_gg_s = my_gg_s;
						boss4_laser_blue_s.transform.Translate(Vector3.forward*5);
					}
				}
				if(step == 650) {
					boss4_gun1_ef.particleEmitter.emit = false;
					GameObject.Find("back_controller").SendMessage("set_color","norm");
				}
				// After the attack the cannon levels out three times faster than it swept, and the
				// boss drifts back toward 300 ahead of the camera.
				if(step>630) {
					cannon2.transform.rotation = Quaternion.Lerp(cannon2.transform.rotation,Quaternion.Euler(0,0,0),0.06f);
					new_pos = transform.position; new_pos.z -= (new_pos.z-my_camera.transform.position.z-300)/100; transform.position = new_pos;
				}
				if(step==1000) {mode = 0;step = 0;mode0_rel = 0;}
				if(activate_part2 == 0) {mode = 0;mode0_rel = 0;step = 0;}
			}
		}
		
		// Independent of the modes, a bonus of index 2 appears 150 units ahead of the camera on
		// every 1101st frame.
		step2++;
		if(step2>1100) {
			step2 = 0;
			bonus_s = ((GameObject)(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)))).GetComponent("bonus_base_s") as bonus_base_s;
			bonus_s.index = 2;
		}
		if(start_exp>0) {
			start_exp--;
			if(Random.value<=0.5f==false) {
				Vector3 position = new Vector3();
				position = transform.position;
				position-=new Vector3(0,10,40);
				// The z spread follows the current hit box. With size_x 170 explosions land from
				// 40 behind to 40 ahead of the boss origin; with size_x 50 they land 80 to 160
				// ahead.
				position+=new Vector3(15+Random.value*15,Random.value*20,170-size_x+Random.value*80);
				Instantiate(exp,position,Quaternion.Euler(0,0,0));
				
				my_gg_s.quake = 4;
			}
		}
		
		verefy_rel++;
		if(verefy_rel == 2) {
			verefy_rel = 0;
			bullets_verefy();
		}
		flashing();
		
		// Destroy takes effect at the end of the frame, so the gui value below is still written
		// with the final hp.
		if(hp>0==false) {
			Destroy(gameObject);
			gui.show_boss_hp = 0;
			
			((GameObject)(Instantiate(end,transform.position,transform.rotation))).transform.parent = GameObject.Find("plane1").transform;
		}
		gui.boss_hp = hp;
	}
	
	
	/// <summary>
	/// Disabling the component stops Update, which freezes the modes, hit checks and flashing until
	/// play runs.
	/// </summary>
	public void pause() {
		enabled = false;
	}
	
	
	public void play() {
		enabled = true;
	}
	
	/// <summary>
	/// Tests every player projectile, each beam weapon and body contact against an axis-aligned box
	/// of half-size size_y in y and size_x in z. The box centre is shifted by cannon_pos as the
	/// boss shrinks. Damage is divided by koeff, so with boss_koeff 1 and power_level 2 a fire hit
	/// costs (38 + 12) / 2400, about 0.021 hp.
	/// </summary>
	public void bullets_verefy() {
		float size_x1;
		size_x1 = new float();
		float size_y1;
		size_y1 = new float();
		float koeff = 2400*my_gg_s.boss_koeff;
		float cannon_pos;
		cannon_pos = new float();
		// The box offset matches each size_x value set in Update; any other size_x would leave it
		// at 0.
		if(size_x==170) cannon_pos = 0;if(size_x==100) cannon_pos = -(35);if(size_x==50) cannon_pos = -(80);
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		i=0;while(i<all_fire.Length) {
			size_y1 = Mathf.Abs(transform.position.z-all_fire[i].transform.position.z-cannon_pos);
			size_x1 = Mathf.Abs(transform.position.y-all_fire[i].transform.position.y);
			if(size_x1<size_y&&size_y1<size_x) {
				hp-=(38+my_gg_s.power_level*6)/koeff;
				all_fire[i].SendMessage("enemy_collision");
			}
			i+=1;}
		// Weapon type 3 hits when the player is within size_x vertically and the box front lies
		// ahead of the player in z. damage_rel lets only every second check through, so with
		// checks on every second frame damage lands every fourth frame.
		if(my_gg_s.weapon_type == 3) {
			size_x1 = Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			if(size_x1<size_x)
			if(transform.position.z+cannon_pos>my_gg_s.transform.position.z) {
				damage_rel++;
				if(damage_rel>1) {
					damage_rel = 0;
					hp-=(10+my_gg_s.power_level*2)/koeff;
				}
			}
		}
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		i=0;while(i<all_simple_bullets.Length) {
			size_y1 = Mathf.Abs(transform.position.z-all_simple_bullets[i].transform.position.z-cannon_pos);
			size_x1 = Mathf.Abs(transform.position.y-all_simple_bullets[i].transform.position.y);
			if(size_x1<size_y&&size_y1<size_x) {
				// Bullets scaled above 1 on x deal a flat 15; others use the player's own damage
				// calculation.
				if(all_simple_bullets[i].transform.localScale.x>1) hp-= 15/koeff;
				else hp-=my_gg_s.damage_calc()/koeff;
				all_simple_bullets[i].SendMessage("enemy_collision"); }
			i+=1;}
		if(my_gg_s.weapon_type == 4) {
			size_x1 = Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			// The beam test offsets the z distance by +cannon_pos, not the -cannon_pos used for
			// projectiles. damage_rel is shared with the type 3 branch, which is harmless since
			// only one weapon type is active.
			size_y1 = Mathf.Abs(my_gg_s.transform.position.z-transform.position.z+cannon_pos);
			if(size_x1<size_y&&size_y1<size_x) {
				damage_rel++;
				if(damage_rel>1) {
					damage_rel = 0;
					hp-= 20/koeff;
				}
			}
		}
		// Touching the box costs the player 20 hp and pushes screen_x back 20. It also grants 40
		// of invisibility, which blocks this branch, so contact cannot repeat on every check.
		if(my_gg_s.hp>0&&my_gg_s.invisibility<=0&&my_gg_s.kamikaze_aura == null) {
			size_x1 = Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			size_y1 = Mathf.Abs(my_gg_s.transform.position.z-transform.position.z+cannon_pos);
			if(size_x1<size_y&&size_y1<size_x) {
				my_gg_s.hp-=20;
				my_gg_s.screen_x-=20;
				my_gg_s.invisibility = 40;
			}
		}
	}
	
	/// <summary>
	/// Runs after bullets_verefy, so a hit on this frame turns the emission grey at once. The next
	/// call decrements flash to 0 and restores black, and flash then sits at -1 so the reset runs
	/// only once. Objects named "ef" keep their own emission.
	/// </summary>
	public void flashing() {
		if(pre_hp!=hp) {
			pre_hp = hp;
			flash = 2;
		}
		if(flash>0) {
			if(flash == 2) {
				foreach(Component rend in renderers) {
					if(rend != null&&rend.gameObject.name != "ef") rend.renderer.material.SetColor("_Emission",new Color(0.5f,0.5f,0.5f));
				}
			}
			flash--;
		}
		if(flash == 0) {
			flash = -1;
			foreach(Component rend in renderers) {
				if(rend != null&&rend.gameObject.name != "ef") rend.renderer.material.SetColor("_Emission",new Color(0,0,0));
			}
		}
		
	}
	
	/// <summary>
	/// Damage entry for other objects; it bypasses koeff, and the flash, part changes and death
	/// check pick up the new hp on the next Update.
	/// </summary>
	public void hp_down(float value) {
		hp-=value;}
}
