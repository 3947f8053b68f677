/*
 * Runs a scripted, frame-counted enemy schedule for one level. Each frame, Update advances a step
 * counter and, at exact step values or inside step windows, instantiates enemy and bonus prefabs
 * placed relative to the camera, passing each one the player and camera references. The two slots
 * of rel pace the repeating spawns inside windows, and several windows share each slot. The step
 * counter returns to zero whenever the player reports a positive dead value or load_time is
 * called, which replays the schedule. At step 3200, with the player alive, an end screen is
 * spawned once; pause and play freeze and resume the schedule.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class level_controller3_s : MonoBehaviour {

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

	private GameObject my_camera;
	/// <summary>
	/// Scratch lane value reused by every spawn: a lane index is written, then mapped to world
	/// height with -30 + 10 * index, so lane 3 gives 0, lane 7 gives 40 and lane 11 gives 80.
	/// </summary>
	private float y;
	private gg_s my_gg_s;
	/// <summary>
	/// Frames since the schedule last restarted; every spawn condition below is keyed on this
	/// value.
	/// </summary>
	private int step;
	private int step2;
	/// <summary>
	/// Each of these holds only the most recently spawned instance's component, overwritten on
	/// every spawn, and is used just to set up that instance right after Instantiate.
	/// </summary>
	private enemy1_s enemy1_s;
	private enemy2_s enemy2_s;
	private enemy3_s enemy3_s;
	private enemy4_s enemy4_s;
	private enemy5_s enemy5_s;
	private enemy6_s enemy6_s;
	private enemy7_s enemy7_s;
	private enemy8_s enemy8_s;
	private enemy9_s enemy9_s;
	private enemy10_s enemy10_s;
	private enemy11_s enemy11_first_s;
	private enemy11_s enemy11_second_s;
	private enemy12_s enemy12_s;
	private enemy13_s enemy13_s;
	private enemy14_s enemy14_s;
	private enemy15_s enemy15_s;
	private enemy16_s enemy16_s;
	private enemy17_s enemy17_s;
	private enemy18_s enemy18_s;
	private mini_boss1_s mini_boss1_s;
	private mini_boss2_s mini_boss2_s;

	/// <summary>
	/// Throttle counters: rel[0] paces one set of windows and rel[1] another. They are never reset
	/// between windows or on restart, so a window's first spawn depends on what the previous window
	/// left behind.
	/// </summary>
	private int[] rel = new int[5];

	public GameObject bonus;
	private bonus_base_s bonus_s;
	private int boss_create;

	/// <summary>
	/// Handed to the end screen at step 3200 as the level to load next.
	/// </summary>
	private int next_level = 4;
	private GameObject boss;

	public  GameObject end_gui;
	/// <summary>
	/// Latch that keeps the end screen from being spawned twice if step comes back around to 3200.
	/// </summary>
	int one_finish=0;

	// Use this for initialization
	public void  Start (){
		 
		// Both lookups go by object name, so objects named camera and gg, the latter carrying
		// gg_s, must exist when Start runs; Update reads my_gg_s and my_camera every frame.
		my_camera=GameObject.Find("camera");
		 my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		// Preloading 200 makes the first window spawn at once: at step 81 rel[0] becomes 201,
		// which is above 100.
		rel[0]=200;
	}
	
	// Update is called once per frame

	public void  Update (){
		step++;

		// A positive dead value holds step at zero, so the whole schedule restarts after the
		// player's death ends.
		if(my_gg_s.dead>0)
			step=0;

		// With rel[0] preloaded, a pair spawns at steps 81 and 182; the next would be at 283,
		// which falls outside the window, and rel[0] is left at 17 at step 199.
		if(step>80 && step<200){
			rel[0]++;
			if(rel[0]>100){
			rel[0]=0;

				// The pair spawns 40 units behind the camera, one 80 above and one 80 below its
				// height, and is tagged with y = 1 or 2 respectively.
				enemy5_s=(Instantiate(enemy5,new Vector3(0,my_camera.transform.position.y+80,my_camera.transform.position.z-40),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy5_s") as enemy5_s;
				enemy5_s.my_gg_s=my_gg_s;enemy5_s.my_camera=my_camera;
				enemy5_s.y=1;
			enemy5_s=(Instantiate(enemy5,new Vector3(0,my_camera.transform.position.y-80,my_camera.transform.position.z-40),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy5_s") as enemy5_s;
				enemy5_s.my_gg_s=my_gg_s;enemy5_s.my_camera=my_camera;
				enemy5_s.y=2;

			}
		}


		if(step==250){
			y=3;y=-30+10*y;
				// A fan of five, on lanes 3 to 7 (heights 0 to 40), with mirrored tilts of -40,
				// -25, 0, 25 and 40 degrees, matching dir_y signs, and slower speeds on the outer
				// ones.
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+180),Quaternion.Euler(0,0,-40)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.6f;enemy1_s.dir_y=-0.065f; 
			y=4;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+160),Quaternion.Euler(0,0,-25)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.7f;enemy1_s.dir_y=-0.06f; 
			y=5;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.8f;
			y=6;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+160),Quaternion.Euler(0,0,25)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.7f;enemy1_s.dir_y=0.06f; 
			y=7;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+180),Quaternion.Euler(0,0,40)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.6f;enemy1_s.dir_y=0.065f; 
		}


		if(step==400){
			y=2;y=-30+10*y;
				enemy4_s=(Instantiate(enemy4,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy4_s") as enemy4_s;
				// Random.value lies in 0..1, so speed_y falls between 10 and 20; the three waves
				// at 400, 500 and 600 differ only in to_z (40, 60, 80).
				enemy4_s.my_gg_s=my_gg_s;enemy4_s.my_camera=my_camera;enemy4_s.speed_y=10+Random.value*10;enemy4_s.to_z=40;enemy4_s.hp=50;
		}

		if(step==500){
			y=2;y=-30+10*y;
				enemy4_s=(Instantiate(enemy4,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy4_s") as enemy4_s;
				enemy4_s.my_gg_s=my_gg_s;enemy4_s.my_camera=my_camera;enemy4_s.speed_y=10+Random.value*10;enemy4_s.to_z=60;enemy4_s.hp=50;
		}

		if(step==600){
			y=2;y=-30+10*y;
				enemy4_s=(Instantiate(enemy4,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy4_s") as enemy4_s;
				enemy4_s.my_gg_s=my_gg_s;enemy4_s.my_camera=my_camera;enemy4_s.speed_y=10+Random.value*10;enemy4_s.to_z=80;enemy4_s.hp=50;
		 }


		if(step==650){
			y=3;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+180),Quaternion.Euler(0,0,-40)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.6f;enemy1_s.dir_y=-0.065f; 
			y=4;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+160),Quaternion.Euler(0,0,-25)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.7f;enemy1_s.dir_y=-0.06f; 
			y=5;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.8f;
			y=6;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+160),Quaternion.Euler(0,0,25)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.7f;enemy1_s.dir_y=0.06f; 
			y=7;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+180),Quaternion.Euler(0,0,40)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.6f;enemy1_s.dir_y=0.065f; 
		}
		 
		 if(step==900){
			y=5;y=-30+10*y;
				enemy3_s=(Instantiate(enemy3,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy3_s") as enemy3_s;
				enemy3_s.my_gg_s=my_gg_s;enemy3_s.my_camera=my_camera; enemy3_s.hp=60;

			y=11;y=-30+10*y;
				enemy2_s=(Instantiate(enemy2,new Vector3(0,y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy2_s") as enemy2_s;
				enemy2_s.my_gg_s=my_gg_s;enemy2_s.my_camera=my_camera; enemy2_s.amplitude=10;


			y=-0;y=-30+10*y;
				enemy2_s=(Instantiate(enemy2,new Vector3(0,y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy2_s") as enemy2_s;
				enemy2_s.my_gg_s=my_gg_s;enemy2_s.my_camera=my_camera; enemy2_s.amplitude=10;

		 }

		 // Separate check on the same step as the wave above, so the first bonus (index 1) arrives
		 // alongside it at the camera's height.
		 if(step==900){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=1;}

		// On an uninterrupted run rel[0] enters this window at 17, so the pairs spawn at steps
		// 984, 1085 and 1186, each 90 units off the camera's height.
		if(step>900 && step<1200){
			rel[0]++;
			if(rel[0]>100){
			rel[0]=0;

				enemy5_s=(Instantiate(enemy5,new Vector3(0,my_camera.transform.position.y+90,my_camera.transform.position.z-40),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy5_s") as enemy5_s;
				enemy5_s.my_gg_s=my_gg_s;enemy5_s.my_camera=my_camera;
				enemy5_s.y=1;
			enemy5_s=(Instantiate(enemy5,new Vector3(0,my_camera.transform.position.y-90,my_camera.transform.position.z-40),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy5_s") as enemy5_s;
				enemy5_s.my_gg_s=my_gg_s;enemy5_s.my_camera=my_camera;
				enemy5_s.y=2;
			}
		}

		if(step==1400){
			y=1;y=-30+10*y;
				enemy3_s=(Instantiate(enemy3,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy3_s") as enemy3_s;
				enemy3_s.my_gg_s=my_gg_s;enemy3_s.my_camera=my_camera;
			y=9;y=-30+10*y;
				enemy3_s=(Instantiate(enemy3,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy3_s") as enemy3_s;
				enemy3_s.my_gg_s=my_gg_s;enemy3_s.my_camera=my_camera;
		}

		 if(step==1600){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=2;}

		if(step>1600 && step<1900){
			rel[0]++;
			// Longer gap of 201 frames; on an uninterrupted run rel[0] enters at 13, so this fires
			// once, at step 1788.
			if(rel[0]>200){
				rel[0]=0;

			  y=Mathf.Ceil(Random.value*10);
				y=2;y=-30+10*y;

				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.8f;enemy1_s.dir_y=-0.01f;
				// Enlarged copies with hp set to 40, flying on lanes 2 and 7 with a slight drift
				// apart (dir_y -0.01 and 0.01).
				enemy1_s.transform.localScale=new Vector3(1.5f,1.5f,-1.5f);enemy1_s.hp=40;


			y=Mathf.Ceil(Random.value*10);
				y=7;y=-30+10*y;

				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.9f;enemy1_s.dir_y=0.01f;
				enemy1_s.transform.localScale=new Vector3(1.5f,1.5f,-1.5f);enemy1_s.hp=40;

			}
		}
	
		 // rel[1] starts at 0, so a pair spawns every 51 frames from step 1651: seven pairs, the
		 // last at step 1957.
		 if(step>1600 && step<2000){
			 rel[1]++;
			 if(rel[1]>50){
				rel[1]=0;

				y=11;y=-30+10*y;
				enemy2_s=(Instantiate(enemy2,new Vector3(0,y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy2_s") as enemy2_s;
				enemy2_s.my_gg_s=my_gg_s;enemy2_s.my_camera=my_camera; enemy2_s.amplitude=7;


				y=2;y=-30+10*y;
				enemy2_s=(Instantiate(enemy2,new Vector3(0,y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy2_s") as enemy2_s;
				enemy2_s.my_gg_s=my_gg_s;enemy2_s.my_camera=my_camera; enemy2_s.amplitude=7;


			}
		 }
		 // The two enemy5 windows, this one and the one at 272, both exclude step 2500. This one
		 // sends single enemies from below, the later one from above, every 121 frames.
		 if(step>2100 && step<2500){
			rel[0]++;
			if(rel[0]>120){
			rel[0]=0;

				enemy5_s=(Instantiate(enemy5,new Vector3(0,my_camera.transform.position.y-90,my_camera.transform.position.z-40),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy5_s") as enemy5_s;
				enemy5_s.my_gg_s=my_gg_s;enemy5_s.my_camera=my_camera;
				enemy5_s.y=2;
				// Scale and hp are raised relative to the prefab's own values, so these are half a
				// unit larger and have 20 more hp than the prefab.
				enemy5_s.transform.localScale=enemy5_s.transform.localScale+new Vector3(0.5f,0.5f,0.5f); enemy5_s.hp+=20;

			}

		 }

		 // Fast, weak enemies (speed 2, hp 3, no drift) on the top lane 11; the window at 286
		 // moves them to the bottom lane 1.
		 if(step>2300 && step<2500){
			 rel[1]++;
			 if(rel[1]>60){
				rel[1]=0;

				y=11;y=-30+10*y;
		   enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+170),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
			enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=2;enemy1_s.dir_y=0;enemy1_s.hp=3;
				enemy1_s.transform.localScale=new Vector3(1,1,-1);
			}
		 } 

		 if(step>2500 && step<3000){
			rel[0]++;
			if(rel[0]>120){
			rel[0]=0;

				enemy5_s=(Instantiate(enemy5,new Vector3(0,my_camera.transform.position.y+90,my_camera.transform.position.z-40),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy5_s") as enemy5_s;
				enemy5_s.my_gg_s=my_gg_s;enemy5_s.my_camera=my_camera;
				enemy5_s.y=1;
				enemy5_s.transform.localScale=enemy5_s.transform.localScale+new Vector3(0.5f,0.5f,0.5f); enemy5_s.hp+=20;

			}

		 }

		 if(step>2500 && step<3000){
			 rel[1]++;
			 if(rel[1]>60){
				rel[1]=0;

				y=1;y=-30+10*y;
		   enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+170),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
			enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=2;enemy1_s.dir_y=0;enemy1_s.hp=3;
				enemy1_s.transform.localScale=new Vector3(1,1,-1);
			}
		 } 

		 
		 // Only a living player finishes the level. The end screen is spawned at this object's
		 // position and gets next_level, and the player's to_side is set to 1.
		 if(step==3200 && my_gg_s.dead==0 && one_finish==0){
			 one_finish=1;
			 var stat_gui= Instantiate(end_gui,transform.position,Quaternion.Euler(0,0,0)) as GameObject;
			 stat_gui.GetComponent<stat_gui_s>().next_level=next_level;
			 my_gg_s.to_side=1;
		 }

	}

	public  void pause (){
		// Unity skips Update on a disabled component, so step and all spawning freeze until play
		// re-enables it.
		enabled=false;
	}
	public void play(){
		enabled=true;
	}
	public void load_time(){
		// Restarts the schedule from the beginning. rel and one_finish keep their values.
		step=0;
	}
	public void Main (){}

}
