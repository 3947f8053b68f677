/*
 * Runs a fixed, frame-counted enemy schedule for one level and then opens the end-of-level screen.
 * Start looks up the camera and the player's gg_s component, and Update advances the step counter
 * once per enabled frame. Each spawn clones a prefab, hands it the shared player and camera
 * references, and sets per-spawn tuning fields. Some waves fire once at an exact step; others run
 * over a range of steps and pace themselves with the shared rel[0] counter. pause, play and
 * load_time let outside code freeze or restart the timeline.
 */
using UnityEngine;

[System.Serializable]
public class level_controller6_s : MonoBehaviour 
{
	/// <summary>
	/// Prefab that is cloned at steps 900 and 1300; each clone's bonus_base_s index is set to 1 or
	/// 2.
	/// </summary>
	public GameObject bonus;
	
	public GameObject boss1;
	public GameObject boss2;
	public GameObject boss3;
	public GameObject enemy;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public GameObject enemy11;
	
	public GameObject enemy12;
	public GameObject enemy13;
	public GameObject enemy14;
	public GameObject enemy15;
	public GameObject enemy16;
	public GameObject enemy17;
	public GameObject enemy18;
	
	public GameObject mini_boss1;
	public GameObject mini_boss2;
	
	/// <summary>
	/// Found by name in Start. Its position is read at every spawn, so spawn points follow the
	/// camera as it moves.
	/// </summary>
	GameObject my_camera;
	float y;
	/// <summary>
	/// The player's component. Each spawned enemy gets this reference, and its dead field both
	/// rewinds the timeline and blocks the level finish.
	/// </summary>
	gg_s my_gg_s;
	/// <summary>
	/// Frame counter that drives every scheduled event. Spawns test it with ==, so a step value
	/// that is skipped or passed again changes which waves happen.
	/// </summary>
	int step = 0;
	int step2 = 0;
	enemy1_s enemy1_s;	
	enemy2_s enemy2_s;
	enemy3_s enemy3_s;
	enemy4_s enemy4_s;
	enemy5_s enemy5_s;
	enemy6_s enemy6_s;
	enemy7_s enemy7_s;
	enemy8_s enemy8_s;
	enemy9_s enemy9_s;
	enemy10_s enemy10_s;
	enemy11_s enemy11_first_s;
	enemy11_s enemy11_second_s;
	
	enemy12_s enemy12_s;
	enemy13_s enemy13_s;
	enemy14_s enemy14_s;
	enemy15_s enemy15_s;
	enemy16_s enemy16_s;
	enemy17_s enemy17_s;
	enemy18_s enemy18_s;
	
	mini_boss1_s mini_boss1_s;
	mini_boss2_s mini_boss2_s;

	/// <summary>
	/// Only element 0 is used. It is a frame counter shared by every ranged wave and is never reset
	/// when a wave ends, so a leftover count can make the next wave's first spawn come early.
	/// </summary>
	int[] rel = new int[5];
	
	GameObject boss;	
	int boss_create;
	
	private bonus_base_s bonus_s;
	
	int boss2_create;

	/// <summary>
	/// Passed to the end-of-level screen when the level finishes.
	/// </summary>
	int next_level = 7;
	
	/// <summary>
	/// Prefab instantiated once the level is finished. It must carry a stat_gui_s component, or the
	/// cast result is null and setting next_level fails.
	/// </summary>
	public GameObject end_gui;
	
	/// <summary>
	/// Latch that limits the finish block in Update to a single run.
	/// </summary>
	int one_finish = 0;
	
	// Use this for initialization
	public void Start () 
	{
		// Both lookups are by object name. If the scene has no object called "camera" or "gg", the
		// later accesses throw every frame.
		my_camera = GameObject.Find("camera");
		my_gg_s = (gg_s)GameObject.Find("gg").GetComponent("gg_s");
	}


	
	// Update is called once per frame
	public void Update () 
	{
		// The counter only advances while this component is enabled. pause stops Update, so the
		// schedule freezes with it.
		step ++;
		
		// While the player is dead, step goes up and is pulled back to 0 in the same frame, so the
		// schedule stays at 0. When dead returns to 0 the whole level replays from the start.
		if (my_gg_s.dead>0)
			step = 0;
		
		// Four enemy6 spawns, 20 frames apart at steps 100 to 160, start 80 units below the
		// camera. Their target_y falls by 10 each time (100, 90, 80, 70).
		if (step == 100)
		{
			y = my_camera.transform.position.y-80;
			
			// Each spawn clones the prefab, casts the clone to GameObject and fetches its script
			// by string name. The fields set next are the only setup the clone gets from this
			// controller.
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			// In every enemy6 spawn here, y = 2 goes with a start below the camera and y = 1 with
			// a start above it.
			enemy6_s.y = 2;
			enemy6_s.target_y  = 100;
		}
		
		
		if (step == 120)
		{y = my_camera.transform.position.y-80;
						
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 2;
			enemy6_s.target_y  = 90;
		}
				
		if (step == 140)
		{
			y = my_camera.transform.position.y-80;
			
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 2;
			enemy6_s.target_y  = 80;
		}
				
		if (step == 160)
		{
			y = my_camera.transform.position.y-80;
			
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 2;
			enemy6_s.target_y  = 70;
		}

		//the 1st wave: flying packs
		if ((step>160)&&(step<330))
		{
			// Steps 161 to 329: rel[0] reaches 51 and resets, so an enemy5 appears every 51
			// frames, 90 units above and 40 behind the camera on z.
			rel[0] ++;
			if (rel[0] >50)
			{
			rel[0] = 0;
			
			enemy5_s = (enemy5_s)((GameObject)Instantiate(enemy5, 
			                                               new Vector3(0,my_camera.transform.position.y+90, my_camera.transform.position.z-40) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy5_s");	
			
			enemy5_s.my_gg_s = my_gg_s;
			enemy5_s.my_camera  = my_camera;
			enemy5_s.y = 1;
			}
		}
		
//the 2nd wave
		if ((step>400)&&(step<600))
		{
			rel[0] ++;
			if (rel[0] >50)
			{
			rel[0] = 0;
				
			// Random.value is in [0,1], so the ceiling gives 0 to 10 and y lands in -2..8. For
			// example, 0.35 gives ceil(3.5) = 4, so y = 2.
			y = -2 + Mathf.Ceil (Random.value*10.0f);	
			// Maps a grid index to a world height: -30 + 10*2 = -10. This height is absolute and
			// does not depend on the camera, unlike z.
			y = -30+10*y;
			enemy2_s =
				(enemy2_s)((GameObject)Instantiate (enemy2, new Vector3 (0, y, my_camera.transform.position.z + 140), Quaternion.Euler (0, 0, 0))).GetComponent ("enemy2_s");
			enemy2_s.my_gg_s = my_gg_s;
			enemy2_s.my_camera = my_camera;
			enemy2_s.amplitude = 5;
			}
		}		
		
		// Steps 400, 500 and 600 each add one enemy4 at height -10. to_z rises 40, 60, 80, and the
		// vertical speed is random in [10, 20].
		if (step ==400)
		{
			y = 2; y = -30+10*y;
			enemy4_s =  (enemy4_s)((GameObject)Instantiate (enemy4, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy4_s");
			enemy4_s.my_gg_s=my_gg_s;
			enemy4_s.my_camera=my_camera;
			enemy4_s.speed_y = 10+Random.value*10;
			enemy4_s.to_z = 40;	
			enemy4_s.hp = 50;
		}
		
		if (step ==500)
		{
			y = 2; y = -30+10*y;
			enemy4_s =  (enemy4_s)((GameObject)Instantiate (enemy4, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy4_s");
			enemy4_s.my_gg_s=my_gg_s;
			enemy4_s.my_camera=my_camera;
			enemy4_s.speed_y = 10+Random.value*10;
			enemy4_s.to_z = 60;	
			enemy4_s.hp = 50;
		}
		
		if (step ==600)
		{
			y = 2; y = -30+10*y;
			enemy4_s =  (enemy4_s)((GameObject)Instantiate (enemy4, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy4_s");
			enemy4_s.my_gg_s=my_gg_s;
			enemy4_s.my_camera=my_camera;
			enemy4_s.speed_y = 10+Random.value*10;
			enemy4_s.to_z = 80;	
			enemy4_s.hp = 50;
		}
		
		// Flying saucer + side
		if (step ==800)
		{
			// Index 1 gives height -20 and index 9 gives 60, so the two enemy3 spawns sit on
			// opposite sides of the lane.
			y = 1;y = -30+10*y;
			enemy3_s =  (enemy3_s)((GameObject)Instantiate(enemy3, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy3_s");
			enemy3_s.my_gg_s=my_gg_s;
			enemy3_s.my_camera=my_camera;
	
			y = 9;y = -30+10*y;
			enemy3_s =  (enemy3_s)((GameObject)Instantiate(enemy3, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy3_s");
			enemy3_s.my_gg_s=my_gg_s;
			enemy3_s.my_camera=my_camera;	
		}
		
		if (step == 900)
		{
			// The bonus appears at the camera's current height, 150 units ahead on z.
			bonus_s = (bonus_base_s) ((GameObject)
			          Instantiate (bonus, new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler (0, 0, 0))
			          ).GetComponent ("bonus_base_s");
		    bonus_s.index = 1;

			// Five enemy1 at heights -20, 0, 20, 40 and 60, 180 ahead. The outer pairs mirror each
			// other in z rotation (±40, ±25), dir_y (±0.065, ±0.06) and speed, and each gets 10
			// more than its prefab hp.
			y = 1;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, -40))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.6f;
			// The middle ship at index 5 sets no dir_y, so it keeps whatever value its prefab
			// holds.
			enemy1_s.dir_y= -0.065f;
			enemy1_s.hp= enemy1_s.hp + 10;
	
			y = 3;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, -25))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.7f;
			enemy1_s.dir_y= -0.06f;
			enemy1_s.hp= enemy1_s.hp + 10;
			
			y = 5;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, 0))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.8f;
			enemy1_s.hp= enemy1_s.hp + 10;
		
			y = 7;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, 25))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.7f;
			enemy1_s.dir_y= 0.06f;
			enemy1_s.hp= enemy1_s.hp + 10;
	
			y = 9;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, 40))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.6f;
			enemy1_s.dir_y= 0.065f;
			enemy1_s.hp= enemy1_s.hp + 10;
		}
		
	 
		if (step ==1200)
		{
			// Mirror of the opening group: four enemy6 start 80 above the camera with y = 1, and
			// target_y steps down from 0 to -30.
			y = my_camera.transform.position.y+80;
			
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 1;
			enemy6_s.target_y  = 0;
		}
		
		
		if (step == 1220)
		{y = my_camera.transform.position.y+80;
						
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 1;
			enemy6_s.target_y  = -10;
		}
				
		if (step == 1240)
		{
			y = my_camera.transform.position.y+80;
			
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 1;
			enemy6_s.target_y  = -20;
		}
				
		if (step == 1260)
		{
			y = my_camera.transform.position.y+80;
			
			enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
			enemy6_s.my_gg_s = my_gg_s;
			enemy6_s.my_camera  = my_camera;
			enemy6_s.y = 1;
			enemy6_s.target_y  = -30;
		}
		
		// The wave below uses strict bounds, so it starts at 1301, one frame after this bonus.
		if (step == 1300)
		{
			bonus_s = (bonus_base_s) ((GameObject)
			          Instantiate (bonus, new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler (0, 0, 0))
			          ).GetComponent ("bonus_base_s");
		    bonus_s.index = 2;
		}
		
		// Every 101 frames from 1301 to 1699, three enemy2 spawn together at fixed heights. They
		// get 10 extra hp and are scaled up.
		if ((step>1300)&&(step<1700))
		{
			rel[0] ++;
			if (rel[0] >100)
			{
			rel[0] = 0;
			
			// Index -2 maps to -50. The other two spawns use 4 and 11, which map to 10 and 80.
			y = -2; y = -30+10*y;
			enemy2_s =
				(enemy2_s)((GameObject)Instantiate (enemy2,new Vector3 (0, y, my_camera.transform.position.z + 140), Quaternion.Euler (0, 0, 0))).GetComponent ("enemy2_s");
			enemy2_s.my_gg_s = my_gg_s;
			enemy2_s.my_camera = my_camera;
			enemy2_s.amplitude = 5;
				
			enemy2_s.hp= enemy2_s.hp + 10;
			// Adds to the prefab's scale. The z component shrinks by 0.5, so a prefab z scale of 1
			// becomes 0.5, and one of 0.5 becomes 0.
			enemy2_s.transform.localScale = enemy2_s.transform.localScale + new Vector3(0.5f,0.5f,-0.5f);
			
			y = 4; y = -30+10*y;
			enemy2_s =
				(enemy2_s)((GameObject)Instantiate (enemy2,new Vector3 (0, y, my_camera.transform.position.z + 140), Quaternion.Euler (0, 0, 0))).GetComponent ("enemy2_s");
			enemy2_s.my_gg_s = my_gg_s;
			enemy2_s.my_camera = my_camera;
			enemy2_s.amplitude = 5;
				
			enemy2_s.hp= enemy2_s.hp + 10;
			enemy2_s.transform.localScale = enemy2_s.transform.localScale + new Vector3(0.5f,0.5f,-0.5f);
			
			y = 11; y = -30+10*y;
			enemy2_s =
				(enemy2_s)((GameObject)Instantiate (enemy2,new Vector3 (0, y, my_camera.transform.position.z + 140), Quaternion.Euler (0, 0, 0))).GetComponent ("enemy2_s");
			enemy2_s.my_gg_s = my_gg_s;
			enemy2_s.my_camera = my_camera;
			enemy2_s.amplitude = 5;
				
			enemy2_s.hp= enemy2_s.hp + 10;
			enemy2_s.transform.localScale = enemy2_s.transform.localScale + new Vector3(0.5f,0.5f,-0.5f);
			}
		}		
		
		//the packs
		if ((step>1800)&&(step<2200))
		{
			rel[0] ++;
			// Steps 1801 to 2199 give the fastest stream: one enemy1 every 31 frames at height 20,
			// speed 2, hp 10, with dir_y random in [-0.3, 0.3].
			if (rel[0] >30)
			{
			rel[0] = 0;
			
			y = 5;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+170),Quaternion.Euler (0, 0, 0))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 2;
			enemy1_s.dir_y= -0.30f + Random.value*0.6f;
			enemy1_s.hp= 10;
			// Sets the scale outright rather than adding to the prefab's, and the z axis is
			// negative.
			enemy1_s.transform.localScale = new Vector3(1.5f,1.5f,-1.5f);
			}
		}	
		
		//hell opens
		if ((step>2200)&&(step<2600))
		{
			// Every 91 frames from 2201 to 2599, two independent coin flips pick the side for one
			// enemy6 and for one enemy5. Each spawn comes 80 or 90 units above or below the
			// camera.
			rel[0] ++;
			if (rel[0] >90)
			{
			rel[0] = 0;
				
			// Above-camera enemy6 spawns pair y = 1 with target_y -20; below-camera ones pair y =
			// 2 with target_y 70.
			if (Random.value > 0.5f)
			{
				y = my_camera.transform.position.y+ 80;
			
				enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
				enemy6_s.my_gg_s = my_gg_s;
				enemy6_s.my_camera  = my_camera;
				enemy6_s.y = 1;
				enemy6_s.target_y  = -20;
			}
			else
			{
				y = my_camera.transform.position.y - 80;
			
				enemy6_s = (enemy6_s)((GameObject)Instantiate(enemy6, 
			                                               new Vector3(0,y, my_camera.transform.position.z+30) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy6_s");	
			
				enemy6_s.my_gg_s = my_gg_s;
				enemy6_s.my_camera  = my_camera;
				enemy6_s.y = 2;
				enemy6_s.target_y  = 70;
			}
				
			// As with enemy6, enemy5's y is set to 1 when it spawns above the camera and to 2 when
			// it spawns below.
			if (Random.value >0.5f)
			{
			enemy5_s = (enemy5_s)((GameObject)Instantiate(enemy5, 
			                                               new Vector3(0,my_camera.transform.position.y+90, my_camera.transform.position.z-40) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy5_s");	
			
			enemy5_s.my_gg_s = my_gg_s;
			enemy5_s.my_camera  = my_camera;
			enemy5_s.y = 1;
			}
			else
			{
				enemy5_s = (enemy5_s)((GameObject)Instantiate(enemy5, 
			                                               new Vector3(0,my_camera.transform.position.y-90, my_camera.transform.position.z-40) ,
			                                               Quaternion.Euler (0,0,0))).GetComponent("enemy5_s");	
			
				enemy5_s.my_gg_s = my_gg_s;
				enemy5_s.my_camera  = my_camera;
				enemy5_s.y = 2;
					
			}
				
			}
		}
		// big enemies
		if (step ==2700)
		{
			// Indices 0 and 10 map to heights -30 and 70. Both enemy3 are enlarged by 0.5 on every
			// axis and given hp 100.
			y = 0;y = -30+10*y;
			enemy3_s =  (enemy3_s)((GameObject)Instantiate(enemy3, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy3_s");
			enemy3_s.my_gg_s=my_gg_s;
			enemy3_s.my_camera=my_camera;
			enemy3_s.transform.localScale  = enemy3_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
			enemy3_s.hp = 100;	
	
			
			
			y = 10;y = -30+10*y;
			enemy3_s =  (enemy3_s)((GameObject)Instantiate(enemy3, new Vector3(0,y, my_camera.transform.position.z+140),Quaternion.Euler (0, 0, 0))).GetComponent("enemy3_s");
			enemy3_s.my_gg_s=my_gg_s;
			enemy3_s.my_camera=my_camera;	
			enemy3_s.transform.localScale  = enemy3_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
			enemy3_s.hp = 100;
		}
		
		
		// Same mirrored fan as at step 900, but the heights run -50, -10, 30, 70 and 110. Each
		// ship gets hp 25 and a scale 0.5 larger.
		if (step ==3050)
		{
			y = -2; y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, -40))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.6f;
			enemy1_s.dir_y= -0.065f;
			enemy1_s.hp= 25;
			enemy1_s.transform.localScale = enemy1_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
			
			y = 2; y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, -25))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.7f;
			enemy1_s.dir_y= -0.06f;
			enemy1_s.hp= 25;
			enemy1_s.transform.localScale = enemy1_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
			
			y = 6; y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, 0))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.8f;
			enemy1_s.hp= 25;
			enemy1_s.transform.localScale = enemy1_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
			
			y = 10;y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, 25))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.7f;
			enemy1_s.dir_y= 0.06f;
			enemy1_s.hp= 25;
			enemy1_s.transform.localScale = enemy1_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
			
			y = 14; y = -30+10*y;
			enemy1_s =  (enemy1_s)((GameObject)Instantiate(enemy1, new Vector3(0,y, my_camera.transform.position.z+180),Quaternion.Euler (0, 0, 40))).GetComponent("enemy1_s");
			enemy1_s.my_gg_s=my_gg_s;
			enemy1_s.my_camera=my_camera;	
			enemy1_s.speed = 0.6f;
			enemy1_s.dir_y= 0.065f;
			enemy1_s.hp= 25;
			enemy1_s.transform.localScale = enemy1_s.transform.localScale + new Vector3(0.5f,0.5f,0.5f);
		}
		
		// The level ends on the first frame after step 3500 in which the player is alive. Because
		// step is held at 0 while dead, reaching here means 3500 frames without a death.
		if ((step>3500)&&(my_gg_s.dead==0)&&(one_finish==0))
		{
			// Set first so the screen is created only once, even though step keeps passing 3500 on
			// later frames.
			one_finish = 1;

			stat_gui_s stat;
			
			// The screen is spawned at this controller's position, and its next_level is set so
			// the screen knows which level follows.
			stat = (stat_gui_s)((GameObject)Instantiate(end_gui, transform.position, Quaternion.Euler (0,0,0))).GetComponent ("stat_gui_s");
			stat.next_level = next_level;
			
			// Hands the player object a flag; the code in this class does nothing further with it.
			my_gg_s.to_side = 1;
		}
	}
	



	public void pause()
	{
		// Unity stops calling Update on a disabled component, so the step count and all pending
		// spawns freeze until play is called.
		enabled = false;
	}
	
	public void play()
	{
		enabled = true;
	}
	
	public void load_time()
	{
		// Rewinds the schedule to its start. rel[0] and one_finish are not reset, so ranged-wave
		// pacing carries over and the finish cannot fire a second time.
		step = 0;
	}

}
