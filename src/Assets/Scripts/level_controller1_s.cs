/*
 * Spawns the enemy waves of one level against a frame counter and ends the level when the scene is
 * clear. Each Update adds one to step; fixed windows spawn enemy1, enemy2 and enemy3 copies at
 * fixed world heights, bonuses come at steps 800 and 1600, and rel entries space the spawns within
 * a window. After step 2300, with no enemy-tagged object left and dead at zero, an end GUI is made
 * once and given next_level.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class level_controller1_s : MonoBehaviour {

	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;

	private GameObject my_camera;
	private float y;
	private gg_s my_gg_s;
	private int step;
	private enemy1_s enemy1_s;
	private enemy2_s enemy2_s;
	private enemy3_s enemy3_s;

	private int[] rel = new int[5];

	public GameObject bonus;
	private bonus_base_s bonus_s;

	private int next_level = 2;

	public  GameObject end_gui;
	int one_finish=0;

	// Use this for initialization
	public void  Start (){
		my_camera=GameObject.Find("camera");
		my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		// The head start past 150 makes the first enemy1 appear at step 101, with more at 252, 403
		// and 554.
		rel[0]=200;
	}

	// Update is called once per frame

	public void  Update (){
		step++;

		// While dead is above zero, step is held at 0, so the level restarts its schedule; rel
		// counts are kept.
		if(my_gg_s.dead>0)
			step=0;

		if(step>100 && step<700){
			rel[0]++;
			if(rel[0]>150){
				rel[0]=0;
				// Ceil of Random.value times 8 picks a lane from 1 to 8, mapped to heights -20 to
				// 50 in steps of 10; 0.42 gives 3.36, rounded up to 4, height 10. A value of
				// exactly 0 gives -30.
				y=Mathf.Ceil(Random.value*8);y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+160),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.8f;
			}
		}

		if(step==800){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=1;}

		if(step>800 && step<1300){
			rel[1]++;
			// With the threshold at 80, enemy2 pairs come at steps 881, 962, 1043, 1124, 1205 and
			// 1286.
			if(rel[1]>80){
				rel[1]=0;
				// Lane 11 maps to height 80 and lane 0 to -30, so each pair covers the top and the
				// bottom.
				y=11;y=-30+10*y;
				enemy2_s=(Instantiate(enemy2,new Vector3(0,y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy2_s") as enemy2_s;
				enemy2_s.my_gg_s=my_gg_s;enemy2_s.my_camera=my_camera; enemy2_s.amplitude=10;
				y=0;y=-30+10*y;
				enemy2_s=(Instantiate(enemy2,new Vector3(0,y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy2_s") as enemy2_s;
				enemy2_s.my_gg_s=my_gg_s;enemy2_s.my_camera=my_camera; enemy2_s.amplitude=10;
			}
		}

		if(step==1400){
			// The two enemy3 copies sit at heights -20 and 60, both 140 ahead of the camera.
			y=1;y=-30+10*y;
			enemy3_s=(Instantiate(enemy3,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy3_s") as enemy3_s;
			enemy3_s.my_gg_s=my_gg_s;enemy3_s.my_camera=my_camera;
			y=9;y=-30+10*y;
			enemy3_s=(Instantiate(enemy3,new Vector3(0,y,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy3_s") as enemy3_s;
			enemy3_s.my_gg_s=my_gg_s;enemy3_s.my_camera=my_camera;
		}

		if(step==1600){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=2;}

		if(step>1700 && step<2200){
			rel[0]++;
			// rel[0] carries 145 from the first window, already past 100, so on an unbroken run
			// the first tilted pair spawns at step 1701, then at 1802, 1903, 2004 and 2105.
			if(rel[0]>100){
				rel[0]=0;
				y=3;y=-30+10*y;
				// The copy at height 0 is rolled -40 degrees with dir_y -0.065 and the one at 40
				// is rolled +40 with +0.065, mirroring each other.
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+180),Quaternion.Euler(0,0,-40)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.6f;enemy1_s.dir_y=-0.065f;
				y=7;y=-30+10*y;
				enemy1_s=(Instantiate(enemy1,new Vector3(0,y,my_camera.transform.position.z+180),Quaternion.Euler(0,0,40)) as GameObject).GetComponent("enemy1_s") as enemy1_s;
				enemy1_s.my_gg_s=my_gg_s;enemy1_s.my_camera=my_camera;enemy1_s.speed=0.6f;enemy1_s.dir_y=0.065f;
			}
		}

		if(step>2300 && GameObject.FindGameObjectsWithTag("enemy").Length==0 && my_gg_s.dead==0 && one_finish==0){
			one_finish=1;
			var stat_gui= Instantiate(end_gui,transform.position,Quaternion.Euler(0,0,0)) as GameObject;
			stat_gui.GetComponent<stat_gui_s>().next_level=next_level;
			my_gg_s.to_side=1;
		}
	}

	public  void pause (){
		enabled=false;
	}
	public void play(){
		enabled=true;
	}
	public void load_time(){
		step=0;
	}
}
