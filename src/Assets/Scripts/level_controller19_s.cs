/*
 * Schedules one level by frame count: enemy14 pairs from step 101 to 699, single enemy16 copies at
 * a random height from 801 to 1299, one enemy17 pair at 1400, then enemy14 and enemy16 together
 * from 1701 to 2199, with bonuses at 800 and 1600. Each spawned enemy is handed the gg_s component
 * and the camera object. After step 2300 the level waits until no enemy-tagged object is left and
 * dead is zero, then builds the end GUI once with next_level.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class level_controller19_s : MonoBehaviour {

	public GameObject enemy14;
	public GameObject enemy16;
	public GameObject enemy17;

	private GameObject my_camera;
	private float y;
	private gg_s my_gg_s;
	private int step;
	private enemy14_s enemy14_s;
	private enemy16_s enemy16_s;
	private enemy17_s enemy17_s;

	private int[] rel = new int[5];

	public GameObject bonus;
	private bonus_base_s bonus_s;

	private int next_level = 20;

	public  GameObject end_gui;
	int one_finish=0;

	// Use this for initialization
	public void  Start (){
		my_camera=GameObject.Find("camera");
		my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		// Starting above the 150 threshold makes the first enemy14 pair appear at step 101, then
		// every 151 frames at 252, 403 and 554.
		rel[0]=200;
	}

	// Update is called once per frame

	public void  Update (){
		step++;

		// While dead is above zero, step stays at 0, so every timed spawn repeats afterwards; rel
		// values carry on unchanged.
		if(my_gg_s.dead>0)
			step=0;

		if(step>100 && step<700){
			rel[0]++;
			if(rel[0]>150){
				rel[0]=0;
				// enemy14_s.y is 1 on the copy placed 60 above the camera and 2 on the copy placed
				// 60 below, both 140 ahead.
				enemy14_s=(Instantiate(enemy14,new Vector3(0,my_camera.transform.position.y+60,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy14_s") as enemy14_s;
				enemy14_s.my_gg_s=my_gg_s;enemy14_s.my_camera=my_camera;enemy14_s.y=1;
				enemy14_s=(Instantiate(enemy14,new Vector3(0,my_camera.transform.position.y-60,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy14_s") as enemy14_s;
				enemy14_s.my_gg_s=my_gg_s;enemy14_s.my_camera=my_camera;enemy14_s.y=2;
			}
		}

		if(step==800){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=1;}

		if(step>800 && step<1300){
			rel[1]++;
			if(rel[1]>120){
				rel[1]=0;
				// Random.value lies from 0 to 1, so the height falls within 30 of the camera; a
				// value of 0.25 gives camera y minus 15.
				enemy16_s=(Instantiate(enemy16,new Vector3(0,my_camera.transform.position.y-30+Random.value*60,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy16_s") as enemy16_s;
				enemy16_s.my_gg_s=my_gg_s;enemy16_s.my_camera=my_camera;
			}
		}

		// Only the frame where step equals 1400 spawns this pair, so it comes again only if step
		// is reset and climbs back.
		if(step==1400){
			enemy17_s=(Instantiate(enemy17,new Vector3(0,my_camera.transform.position.y+60,my_camera.transform.position.z+20),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy17_s") as enemy17_s;
			enemy17_s.my_gg_s=my_gg_s;enemy17_s.my_camera=my_camera;enemy17_s.y=1;
			enemy17_s=(Instantiate(enemy17,new Vector3(0,my_camera.transform.position.y-60,my_camera.transform.position.z+20),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy17_s") as enemy17_s;
			enemy17_s.my_gg_s=my_gg_s;enemy17_s.my_camera=my_camera;enemy17_s.y=2;
		}

		if(step==1600){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=2;}

		if(step>1700 && step<2200){
			rel[0]++;
			// On an unbroken run rel[0] resumes at 145 from the first window, so this window's
			// first enemy14 pair lands at step 1706.
			if(rel[0]>150){
				rel[0]=0;
				enemy14_s=(Instantiate(enemy14,new Vector3(0,my_camera.transform.position.y+60,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy14_s") as enemy14_s;
				enemy14_s.my_gg_s=my_gg_s;enemy14_s.my_camera=my_camera;enemy14_s.y=1;
				enemy14_s=(Instantiate(enemy14,new Vector3(0,my_camera.transform.position.y-60,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy14_s") as enemy14_s;
				enemy14_s.my_gg_s=my_gg_s;enemy14_s.my_camera=my_camera;enemy14_s.y=2;
			}
		}

		if(step>1700 && step<2200){
			rel[1]++;
			// rel[1] carries 15 from the earlier window, so at this 200 threshold enemy16 appears
			// only at steps 1886 and 2087.
			if(rel[1]>200){
				rel[1]=0;
				enemy16_s=(Instantiate(enemy16,new Vector3(0,my_camera.transform.position.y-30+Random.value*60,my_camera.transform.position.z+140),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy16_s") as enemy16_s;
				enemy16_s.my_gg_s=my_gg_s;enemy16_s.my_camera=my_camera;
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
