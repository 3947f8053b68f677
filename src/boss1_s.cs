/*
 * Scripts a boss enemy that repeats three attack phases, timed by a per-frame step counter:
 * waypoint flights with rockets and bullet volleys, vertical sweeps along the player's lane, and a
 * fanning bullet barrage. Start must run first, because it finds the gui, camera and player
 * objects by name and places the boss. Each Update runs the current phase, checks hits every
 * second frame, flashes the boss white on damage, and sends hp to the gui. When hp reaches zero it
 * spawns the end object, destroys itself and hides the boss hp bar.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class boss1_s : MonoBehaviour
{
	int i = 0;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	/// <summary>
	/// Half-size of the square hit box in y and z. Fire and weapon type 4 use 1.5 times this
	/// (52.5); bullets and body contact use 35.
	/// </summary>
	int size = 35;
	public float hp = 10;
	int under_electro = 0;
	/// <summary>
	/// Counts frames so bullets_verefy runs on every second Update.
	/// </summary>
	int verefy_rel = 0;
	public Material white_mat;
	Material self_mat;
	Component [] renderers;
	Renderer curr_rend;
	/// <summary>
	/// Frames of white flash left: 3 right after damage, then counting down; -1 means the normal
	/// materials are back on.
	/// </summary>
	int flash = 0;
	/// <summary>
	/// Last hp seen by flashing; a difference means damage was taken.
	/// </summary>
	float pre_hp;
	float grave = 0;
	float up_power = 0;
	public float start_y = 0;
	GameObject my_camera;
	gg_s my_gg_s;
	public GameObject mesh;
	/// <summary>
	/// Current attack phase (1, 2 or 3). step counts frames within the phase and goes back to 0 on
	/// each phase change.
	/// </summary>
	int mode = 1;
	int step = 0;
	public GameObject cannon1;
	public GameObject cannon2;
	public GameObject rocket;
	public GameObject bullet;
	/// <summary>
	/// pos is the current waypoint. dist_z and dist_y are the distances to it when it was chosen,
	/// and speed_z and speed_y are the eased speeds toward it.
	/// </summary>
	float to_y = 0;
	boss1_rocket_s rocket_s;
	enemy_bullet_s bullet_s;
	Vector3 pos;
	float dist_z;
	float dist_y;
	float speed_z;
	float speed_y;
	/// <summary>
	/// Frames since the last volley, shared by modes 1 and 3. It is reset only when mode 3 returns
	/// to mode 1.
	/// </summary>
	int bullet_rel = 0;
	float rot_speed = 0;
	/// <summary>
	/// Start angles of the mirrored fan in mode 3. Each volley moves them 7 degrees toward each
	/// other, and they are reset on return to mode 1.
	/// </summary>
	float bullet_angle1 = -30;
	float bullet_angle2 = 210;
	gameplay_gui_s gui;
	bonus_base_s bonus_s;
	/// <summary>
	/// Free-running counter that wraps past 700 whatever the mode. It only gates the bonus spawn.
	/// </summary>
	int step2 = 0;
	public GameObject bonus;
	/// <summary>
	/// Shared by weapon types 3 and 4 so their damage lands on every second check.
	/// </summary>
	int damage_rel = 0;
	public GameObject end;
	
	public GameObject sound_rocket;
	public GameObject sound_shot;
	
	
	public void Start ()
	{
	// The objects "gui_drawer", "camera" and "gg" must exist with these components, or the
	// following member accesses throw.
	gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
	gui.show_boss_hp = 1;
	my_camera = GameObject.Find("camera");
	my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	// Starting pre_hp equal to hp keeps the boss from flashing on the first frame.
	pre_hp = hp;
	renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
	// The first renderer's material is kept so flashing can restore it after the white flash.
	self_mat = renderers[0].renderer.material;
	// Spawns 180 units ahead of the camera on z; mode 3 resets to this same point.
	transform.position = new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+180);	
	my_gg_s.enemy_created++;
	audio.volume = my_gg_s.sound_value*1.2f;
	}
	public void Update () 
	{
	step2 ++;
	if (step2 > 700) step2 = 0;
	if (mode == 1)
		{
		if (step == 0)
			{
			// On the first Update step2 is already 1, so the first approach spawns no bonus; later
			// cycles spawn one 150 units ahead.
			if (step2 > 100) 
				{
				bonus_s = (Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;
				bonus_s.index = 1;
				}
			transform.rotation = Quaternion.Euler(0,180,0);
			// Step 0 sets the first waypoint 100 ahead and zeroes both speeds, so the easing below
			// starts from rest.
			pos = new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+100);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;
			}
		if (step == 80) 
			{
			// Waypoints alternate 50 above and 50 below the camera, 70 to 100 units ahead; step
			// 450 sends the boss 170 behind the camera.
			pos = new Vector3(0,my_camera.transform.position.y+50,my_camera.transform.position.z+70+Random.value*30);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;			
			}
		if (step == 160) 
			{
			pos = new Vector3(0,my_camera.transform.position.y-50,my_camera.transform.position.z+70+Random.value*30);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;			
			}
		if (step == 250) 
			{
			pos = new Vector3(0,my_camera.transform.position.y+50,my_camera.transform.position.z+70+Random.value*30);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;			
			}
		if (step == 340) 
			{
			pos = new Vector3(0,my_camera.transform.position.y-50,my_camera.transform.position.z+70+Random.value*30);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;			
			}
		if (step == 430) 
			{
			pos = new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+70+Random.value*30);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;			
			}
		if (step == 450) 
			{
			pos = new Vector3(0,my_camera.transform.position.y+70,my_camera.transform.position.z-170);
			dist_z = Mathf.Abs(transform.position.z - pos.z);
			dist_y = Mathf.Abs(transform.position.y - pos.y);
			speed_z = 0;
			speed_y = 0;			
			}
		
		// Before step 450 the boss tilts toward the waypoint, the angle growing with the y gap.
		// Afterwards it spins ever faster, since rot_speed drops 0.02 each frame.
		if (step < 450) transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,180,transform.position.y - pos.y),0.02f); else
		{
		rot_speed -= 0.02f;
		transform.Rotate(0,0,rot_speed);
		}
		
		// One volley of three rockets from cannon1, fanned 30 degrees apart.
		if (step == 160) 
			{
			(Instantiate(sound_rocket, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", my_gg_s.sound_value);
			rocket_s = (Instantiate(rocket,cannon1.transform.position,Quaternion.Euler(-150,0,0)) as GameObject).GetComponent("boss1_rocket_s") as boss1_rocket_s;
			rocket_s.my_gg_s = my_gg_s;
			rocket_s = (Instantiate(rocket,cannon1.transform.position,Quaternion.Euler(-180,0,0)) as GameObject).GetComponent("boss1_rocket_s") as boss1_rocket_s;
			rocket_s.my_gg_s = my_gg_s;
			rocket_s = (Instantiate(rocket,cannon1.transform.position,Quaternion.Euler(-210,0,0)) as GameObject).GetComponent("boss1_rocket_s") as boss1_rocket_s;
			rocket_s.my_gg_s = my_gg_s;
			
			}
		
		// Between steps 161 and 499, bullet_rel must pass 70, so three enlarged bullets fire every
		// 71 frames.
		if (step > 160 && step <500)
			{
			bullet_rel ++;
			if (bullet_rel > 70)
				{
				(Instantiate(sound_shot, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", my_gg_s.sound_value);
				bullet_s = (Instantiate(bullet,cannon1.transform.position,Quaternion.Euler(180,0,0)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(2,2,2);
				bullet_s.speed = 3;
				bullet_s = (Instantiate(bullet,cannon1.transform.position,Quaternion.Euler(160,0,0)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(2,2,2);
				bullet_s.speed = 3;
				bullet_s = (Instantiate(bullet,cannon1.transform.position,Quaternion.Euler(200,0,0)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(2,2,2);
				bullet_s.speed = 3;
				bullet_rel =0;
				}
			}
		
		// The mode 2 block below runs on this same frame with step 0, so its setup is not skipped.
		if (step == 650)
			{
			step = 0;
			mode = 2;
			}
			// Each axis speeds up by 0.03 per frame until half of the recorded distance is
			// covered, then slows. For example, with dist_z 80 it speeds up over the first 40
			// units. Speed never goes below zero.
			if (Mathf.Abs(transform.position.z - pos.z) <= dist_z/2) speed_z -=0.03f; else speed_z +=0.03f;
			if (speed_z<0) speed_z = 0;
			if (Mathf.Abs(transform.position.y - pos.y) <= dist_y/2) speed_y -=0.03f; else speed_y +=0.03f;
			if (speed_y<0) speed_y = 0;
		
			if (transform.position.z < pos.z) {Vector3 v = transform.position; v.z = transform.position.z + speed_z; transform.position = v;}
			if (transform.position.z > pos.z) {Vector3 v = transform.position; v.z = transform.position.z - speed_z; transform.position = v;}
			
			if (transform.position.y < pos.y) {Vector3 v = transform.position; v.y = transform.position.y + speed_y; transform.position = v;}
			if (transform.position.y > pos.y) {Vector3 v = transform.position; v.y = transform.position.y - speed_y; transform.position = v;}
		}
	if (mode == 2)
		{
		if (step == 0)
			{
			// Mode 2 lines up with the player on z, starts 170 below the camera facing up, and
			// rises 2.5 per frame for 170 frames, 425 units in all.
			Vector3 v = transform.position; v.z = my_gg_s.transform.position.z; transform.position = v;
			v = transform.position; v.y = my_camera.transform.position.y - 170; transform.position = v;
			transform.rotation = Quaternion.Euler(270,0,270);
			}
		if (step < 170) {Vector3 v = transform.position; v.y = transform.position.y + 2.5f; transform.position = v;}
		if (step == 170) 
			{
			// Re-enters 170 above the camera facing down, then falls 2.5 per frame during steps
			// 171 to 379.
			Vector3 v = transform.position; v.z = my_gg_s.transform.position.z; transform.position = v;
			v = transform.position; v.y = my_camera.transform.position.y + 170; transform.position = v;
			transform.rotation = Quaternion.Euler(90,0,270);
			}
		if (step > 170 && step < 380) {Vector3 v = transform.position; v.y = transform.position.y - 2.5f; transform.position = v;}
		if (step == 380) 
			{
			Vector3 v = transform.position; v.z = my_gg_s.transform.position.z; transform.position = v;
			v = transform.position; v.y = my_camera.transform.position.y - 170; transform.position = v;
			transform.rotation = Quaternion.Euler(270,0,270);
			}
		if (step > 380 && step < 600) {Vector3 v = transform.position; v.y = transform.position.y + 2.5f; transform.position = v;}
		// Steps 600 to 639 hold still. Then mode 3's setup runs on this same frame, because its
		// block follows.
		if (step == 640)
			{
			mode = 3;
			step = 0;

			}
		}
	if (mode == 3)
		{
		if (step == 0)
			{
			// Mode 3 starts 130 above the camera at the camera's z. rot_speed is cleared because
			// here it serves as the exit speed after step 200.
			transform.rotation = Quaternion.Euler(0,90,0);
			Vector3 v;
			v = transform.position; v.y = my_camera.transform.position.y + 130; transform.position = v;
			v = transform.position; v.z = my_camera.transform.position.z; transform.position = v;
			rot_speed = 0;
			}
		Vector3 v_ = transform.position; v_.z = transform.position.z + 0.05f; transform.position = v_;
		
		// Closes 1/50 of the gap to 40 above the camera each frame. Starting 130 above a still
		// camera, the gap is 90, so the first move is 1.8.
		v_ = transform.position; v_.y = transform.position.y - (transform.position.y - my_camera.transform.position.y - 40)/50; transform.position = v_;
		
		// During steps 101 to 199 a mirrored pair fires every 6 frames, from cannon1 and cannon2.
		// The first pair flies at -23 and 203 degrees.
		if (step > 100 && step < 200)
			{
			bullet_rel ++;
			if (bullet_rel > 5)
				{
				bullet_rel = 0;
				bullet_angle1 += 7;
				bullet_angle2 -= 7;
				(Instantiate(sound_shot, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", my_gg_s.sound_value);
				bullet_s = (Instantiate(bullet,cannon1.transform.position,Quaternion.Euler(bullet_angle1,0,0)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1.5f,1.5f,1.5f);
				bullet_s.speed = 3;
				bullet_s = (Instantiate(bullet,cannon2.transform.position,Quaternion.Euler(bullet_angle2,0,0)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1.5f,1.5f,1.5f);
				bullet_s.speed = 3;
				}
			}
		
		// After step 200 the boss speeds up along z, sinks at half that rate, and tilts toward -30
		// degrees.
		if (step > 200) 
			{
			rot_speed +=0.02f;
			Vector3 v;
			v = transform.position; v.z = transform.position.z + rot_speed; transform.position = v;
			v = transform.position; v.y = transform.position.y - rot_speed/2; transform.position = v;
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(0,0,-30),0.02f);
			}
		if (step == 400)
			{
			// step is set to -1 because the step++ below makes it 0, so mode 1's step 0 setup runs
			// on the next frame.
			mode = 1;step = -1;
			transform.position = new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+180);
			rot_speed = 0;
			bullet_rel = 0;
			bullet_angle1 = -30;
			bullet_angle2 = 210;
			}
		}
		
	
		

	step++;
	
	
	
	verefy_rel++;
	if (verefy_rel == 2) 
		{
		verefy_rel = 0;
		bullets_verefy();
		}
	flashing();
	
	// Destroy takes effect after this frame, so gui.boss_hp is still written once below.
	if (hp <=0) 
		{
		Instantiate(end,transform.position,transform.rotation);
		Destroy(gameObject);
		gui.show_boss_hp = 0;
		}
		
	gui.boss_hp = hp;
	}
	/// <summary>
	/// Turning off enabled stops Update, which freezes all phases, hit checks and flashing.
	/// </summary>
	public void pause () {enabled=false;}
	public void play () {enabled=true;}
	public void bullets_verefy () 
	{
	float dist_z;
	float dist_y;
	// Every damage amount is divided by 1500 times boss_koeff. With koeff 1 and power_level 2, one
	// fire hit removes 50/1500, about 0.033 hp.
	float dist_x = 1500*my_gg_s.boss_koeff;
	
	// Every "fire" object inside the enlarged box damages the boss and gets enemy_collision; x is
	// ignored.
	all_fire = GameObject.FindGameObjectsWithTag("fire");
	for (i=0; i<all_fire.Length;i++)
		{
		dist_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
		dist_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
		
		if (dist_y < size*1.5f && dist_z < size*1.5f)
			{
			hp -= (38+my_gg_s.power_level*6)/dist_x;
			all_fire[i].SendMessage("enemy_collision");
			}
			
		}
		
	//################################# GG ###############################	

	if (my_gg_s.weapon_type == 3)
		{dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y); 
		// Weapon type 3 hits whenever the player's y is within size and the boss is farther along
		// z, at any z distance. With damage_rel this means every fourth frame.
		if (dist_y < size*1)
			{
			if (transform.position.z > my_gg_s.transform.position.z)
				{
				damage_rel ++;
				if (damage_rel  >1)
					{
					damage_rel = 0;
					hp -= (10 + my_gg_s.power_level*2)/dist_x;
					}
				}
			}
		}
	//################################# GG ###############################	

	all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
	// Bullets scaled larger than 1 on x deal a fixed 15; the others deal the player's damage_calc
	// value.
	for (i=0; i<all_simple_bullets.Length;i++)
		{
		dist_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
		dist_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
		
		if (dist_y < size && dist_z < size)
			{
			if (all_simple_bullets[i].transform.localScale.x > 1) hp -= 15/dist_x;
			else hp -= my_gg_s.damage_calc()/dist_x;
			all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
	//################################# GG ###############################	

	if (my_gg_s.weapon_type == 4)
		{
		// Weapon type 4 hurts the boss when the player is inside the 1.5 times box, sharing
		// damage_rel with type 3.
		dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
		if (dist_y < size*1.5f && dist_z < size*1.5f)
				{
				damage_rel ++;
				if (damage_rel  >1)
					{
					damage_rel = 0;
					hp -= 20/dist_x;
					}
				}
		}
	//################################# GG ###############################	
	if (my_gg_s.hp>0 && my_gg_s.invisibility <= 0 && !my_gg_s.kamikaze_aura)
		{
		// Body contact costs the player 20 hp and 20 screen_x. Setting invisibility to 40 blocks
		// more contact hits until it runs out.
		dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
		dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
		if (dist_y < size && dist_z < size)
			{
			my_gg_s.hp = my_gg_s.hp - 20;
			my_gg_s.screen_x = my_gg_s.screen_x - 20;
			my_gg_s.invisibility = 40;
			}
		}
	}
	public void flashing ()
		{
		// Any hp change, from hits or hp_down, starts a 3-frame flash: white is set while flash is
		// 3, then 3 goes to 2, 1 and 0. On the call that reaches 0 the saved material is restored.
		// Renderers named "ef" keep their own material.
		if (pre_hp != hp) 
			{
			pre_hp = hp;
			flash = 3;
			}
		if (flash > 0) 
			{
		
			if (flash == 3) 
				foreach (Component rend in renderers)
					if (rend.gameObject.name != "ef")
						rend.renderer.material = white_mat;
			--flash;
			}
		if (flash == 0) 
			{
			flash = -1;
			foreach (Component rend in renderers)
				if (rend.gameObject.name != "ef")
					rend.renderer.material = self_mat;
			}
		}
		
	/// <summary>
	/// Lets other scripts deal direct damage; the flash and gui update follow on the next Update.
	/// </summary>
	public void hp_down (float value) {hp -= value;}
	}
