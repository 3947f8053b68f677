/*
 * Runs level 10 as a frame-counted timeline. Update advances step once per frame and, inside fixed
 * step windows, spawns enemy9 and enemy10 waves ahead of the camera, two bonus drops and
 * mini_boss2, handing each spawn the camera and the player's gg_s. The rel counters pace spawns
 * within a window. The level ends once, when the mini-boss and every enemy-tagged object are gone:
 * end_gui is spawned with next_level and the player is sent to the side.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class level_controller10_s : MonoBehaviour {

	/// <summary>
	/// the scene builder fills public fields named enemyN, mini_bossN and bossN by reflection, so
	/// these names must match the prefab names.
	/// </summary>
	public GameObject enemy9;
	public GameObject enemy10;

	public GameObject mini_boss2;

	private GameObject my_camera;
	private float y;
	private gg_s my_gg_s;
	private int step;
	private enemy9_s enemy9_s;
	private enemy10_s enemy10_s;
	private mini_boss2_s mini_boss2_s;

	/// <summary>
	/// spawn pacers: index 0 for the enemy9 waves, index 1 for the enemy10 waves; they carry over
	/// between waves and are not reset on death.
	/// </summary>
	private int[] rel = new int[5];

	public GameObject bonus;
	private bonus_base_s bonus_s;

	private int next_level = 11;

	public  GameObject end_gui;
	int one_finish=0;

	// Use this for initialization
	public void  Start (){
		my_camera=GameObject.Find("camera");
		my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		// preset so the first enemy9 spawns at step 101, then one every 151 frames: 252, 403, 554,
		// four in this window.
		rel[0]=200;
	}

	// Update is called once per frame

	public void  Update (){
		step++;

		// while the player is dead step stays 0, so no window is open; once dead is 0 again the
		// timeline, bonuses and mini-boss included, runs from the start.
		if(my_gg_s.dead>0)
			step=0;

		if(step>100 && step<700){
			rel[0]++;
			if(rel[0]>150){
				rel[0]=0;
				enemy9_s=(Instantiate(enemy9,new Vector3(0,my_camera.transform.position.y-60,my_camera.transform.position.z+120),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy9_s") as enemy9_s;
				enemy9_s.my_gg_s=my_gg_s;enemy9_s.my_camera=my_camera;
			}
		}

		if(step==800){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=1;}

		if(step>800 && step<1300){
			rel[1]++;
			if(rel[1]>120){
				rel[1]=0;
				enemy10_s=(Instantiate(enemy10,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+80),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy10_s") as enemy10_s;
				enemy10_s.my_gg_s=my_gg_s;enemy10_s.my_camera=my_camera;enemy10_s.dir=0;
			}
		}

		if(step==1600){bonus_s=(Instantiate(bonus,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;bonus_s.index=2;}

		if(step>1700 && step<2200){
			rel[0]++;
			if(rel[0]>150){
				rel[0]=0;
				enemy9_s=(Instantiate(enemy9,new Vector3(0,my_camera.transform.position.y-60,my_camera.transform.position.z+120),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy9_s") as enemy9_s;
				enemy9_s.my_gg_s=my_gg_s;enemy9_s.my_camera=my_camera;
			}
		}

		if(step>1700 && step<2200){
			rel[1]++;
			if(rel[1]>200){
				rel[1]=0;
				enemy10_s=(Instantiate(enemy10,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+80),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy10_s") as enemy10_s;
				enemy10_s.my_gg_s=my_gg_s;enemy10_s.my_camera=my_camera;enemy10_s.dir=0;
			}
		}

		if(step==2300){
			mini_boss2_s=(Instantiate(mini_boss2,new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150),Quaternion.Euler(0,0,0)) as GameObject).GetComponent("mini_boss2_s") as mini_boss2_s;
			mini_boss2_s.my_gg_s=my_gg_s;mini_boss2_s.my_camera=my_camera;
		}

		// the mini-boss prefab is tagged boss, not enemy, so the tag search alone would miss it;
		// Unity's null check on its destroyed script covers it, and one_finish lets the end screen
		// appear only once.
		if(step>2400 && mini_boss2_s==null && GameObject.FindGameObjectsWithTag("enemy").Length==0 && my_gg_s.dead==0 && one_finish==0){
			one_finish=1;
			var stat_gui= Instantiate(end_gui,transform.position,Quaternion.Euler(0,0,0)) as GameObject;
			stat_gui.GetComponent<stat_gui_s>().next_level=next_level;
			my_gg_s.to_side=1;
		}
	}

	/// <summary>
	/// a disabled component gets no Update calls, so step and the pacers freeze.
	/// </summary>
	public  void pause (){
		enabled=false;
	}
	public void play(){
		enabled=true;
	}
	/// <summary>
	/// restarts the timeline at step 0; rel and one_finish keep their values.
	/// </summary>
	public void load_time(){
		step=0;
	}
}
