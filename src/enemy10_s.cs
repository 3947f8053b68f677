/*
 * Drives one enemy that circles a moving centre point in the y/z plane, shoots at intervals, loses
 * hp to player weapons and contact, and explodes when hp runs out. Each Update puts the enemy back
 * on start_coord and adds a cosine/sine offset of radius dist at the current angle. Because of
 * this the orbit is rebuilt from the centre every frame and errors do not add up. Every second
 * frame bullets_verefy lowers hp. flashing then spots the change against pre_hp and briefly swaps
 * the child renderers to white_mat. The shared counters and player state on my_gg_s are read and
 * written here.
 */
using UnityEngine;

[System.Serializable]
public class enemy10_s : MonoBehaviour {
	public gg_s my_gg_s;
	private int i=0;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	private int size=14;
	public float hp=10;
	private int under_electro=0;
	private GameObject my_net=null;
	public GameObject electro_net;
	private int verefy_rel=0;
	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer curr_rend;
	private int flash=0;
	private float pre_hp;
	public GameObject bonus;
	public GameObject bullet;
	private enemy_bullet_s bullet_s;

	public GameObject my_camera;
	private int bullet_rel=70;

	private float angle=0;
	private Vector3 start_coord;
	private int step=0;
	private float dist=50;
	private float speed=0;
	private int acceleration;


	public int dir=0;


	private float pre_y;

	public GameObject exp;






	// Use this for initialization
	public virtual void Start () {
		pre_hp=hp;
		renderers=gameObject.GetComponentsInChildren(typeof(Renderer));
		// Only the first renderer's material is kept. flashing later restores every child renderer
		// to this one material.
		self_mat=renderers[0].renderer.material;
		start_coord=transform.position;
		// Frame count after which the centre starts moving. It ranges from 150 to 250, because
		// Ceil of 0 to 100 is added to 150.
		acceleration=(int)(150+Mathf.Ceil(Random.value*100));
		my_gg_s.enemy_created=my_gg_s.enemy_created+1;
		// Starting at 9, the counter only climbs past 7. So nothing fires until the near-camera
		// reset below makes it negative.
		bullet_rel=9;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// step is 0 only on the first Update, so the difficulty multiplier scales hp exactly once.
		if (step==0){
			if (my_gg_s.diff==1)
				hp=hp*my_gg_s.easy_koeff;
			
			if (my_gg_s.diff==2)
				hp=hp*my_gg_s.norm_koeff;
			
			if (my_gg_s.diff==3)
				hp=hp*my_gg_s.hard_koeff;
		}
		
		
		transform.position=start_coord;
		step+=1;
		
		// After frame 350 the radius shrinks by 0.2 per frame. It reaches 0 at frame 600 (250
		// steps × 0.2 = 50) and goes negative after that, which mirrors the orbit.
		if (step>350){
			dist-=0.2f;
		}
		
		// speed grows by 0.1 each frame, so the centre accelerates along -z. Ten frames in, it
		// moves 1 unit per frame.
		if (step>acceleration){
			speed+=0.1f;
			start_coord=start_coord+(new Vector3(0,0,-speed));
		}	
		
		// At 2 degrees per frame, a full turn takes 180 frames. dir picks the direction.
		if (dir==1)
			angle+=2;
		else
			angle-=2;
		// z takes the cosine and y the sine, so at angle 0 the enemy sits dist ahead of the centre
		// on z.
		Vector3 pos=transform.position;
		pos.z=(transform.position.z+Mathf.Cos(angle*Mathf.Deg2Rad)*dist);
		transform.position=pos;
		pos=transform.position;
		pos.y=(transform.position.y+Mathf.Sin(angle*Mathf.Deg2Rad)*dist);
		transform.position=pos;
		
		
		bullet_rel+=1;
		if (bullet_rel==7){
			bullet_rel=0;
			// Even odds per volley. A shot either flies along Euler(180,0,0) or is aimed at the
			// player at speed 3. Both are enlarged by 1 on every axis.
			if (Random.value<=0.5){
				bullet_s=(Instantiate(bullet,transform.position,Quaternion.Euler(180,0,0)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera=my_camera;
				bullet_s.my_gg_s=my_gg_s;
			
				bullet_s.transform.localScale=bullet_s.transform.localScale+new Vector3(1,1,1);
			}
			else{
				bullet_s=(Instantiate(bullet,transform.position,Quaternion.LookRotation(my_gg_s.transform.position-transform.position)) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.my_camera=my_camera;
				bullet_s.my_gg_s=my_gg_s;
				bullet_s.speed=3;
				bullet_s.transform.localScale=bullet_s.transform.localScale+new Vector3(1,1,1);
			}
		}
		
		// Within 100 units ahead of the camera, each frame has even odds of resetting the counter
		// to between 0 and -30. A shot therefore needs the counter to climb to 7 between resets.
		if (transform.position.z<=my_camera.transform.position.z+100){
			if (Random.value<=0.5)
				bullet_rel=(int)(-Mathf.Ceil(Random.value*30));
		}
		
		// Falling more than 130 units behind the camera counts as a miss and removes the enemy.
		if (!(transform.position.z>=my_camera.transform.position.z-130)){
			my_gg_s.enemy_miss=my_gg_s.enemy_miss+1;
			Destroy(gameObject);	
		}
		
		
		
		
		verefy_rel+=1;
		if (verefy_rel==2){
			verefy_rel=0;
			bullets_verefy();
		}
		
		flashing();
		
		
		
		if (my_net!=null)
			hp-=0.3f;
			
			
			
		// The explosion is sized from the x scale through the set_size message. A bonus drops with
		// probability 0.8.
		if (hp<=0){
			(Instantiate(exp,transform.position,Quaternion.Euler(0,0,0)) as GameObject).SendMessage("set_size",transform.localScale.x);
			if (Random.value<=0.8)
				Instantiate(bonus,transform.position,Quaternion.Euler(0,0,0));
			Destroy(gameObject);	
		}
		
		
		// The enemy leans toward +45 degrees on z while not rising and -45 while rising. It closes
		// 6% of the gap each frame, and pre_y keeps this frame's height for the next comparison.
		if (pre_y>=transform.position.y)
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,45),0.06f);
		else
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,-45),0.06f);
		
		pre_y=transform.position.y;
	}




	/// <summary>
	/// Turning enabled off stops Update, and with it movement, shooting and hit checks.
	/// </summary>
	public virtual void pause () {enabled=false;}


	public virtual void play () {enabled=true;}







	/// <summary>
	/// Each test compares only z and y distances, so x is ignored. Every matching object in one
	/// pass adds its damage, so overlapping hits stack.
	/// </summary>
	public virtual void bullets_verefy () {
		
		float curr_dist;
		float curr_dist_y;
		
		//fire_bullets--------------------
		all_fire=GameObject.FindGameObjectsWithTag("fire");
		// Fire box is 21 on y and 14 on z. Each hit costs 20 + 2 × power_level and sends
		// enemy_collision to that fire object.
		for (i=0;i<all_fire.Length;i++){
			curr_dist=Mathf.Abs(transform.position.z-all_fire[i].transform.position.z);
			curr_dist_y=Mathf.Abs(transform.position.y-all_fire[i].transform.position.y);
			if (curr_dist_y<size*1.5f && curr_dist<size){
				hp=hp-(20+my_gg_s.power_level*2);
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		
		//line----------------------
		if (my_gg_s.weapon_type==3){
			curr_dist_y=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			if (curr_dist_y<size*1.5f){
				if (transform.position.z>my_gg_s.transform.position.z){
					if (Random.value<0.5)
						hp=hp-(7+my_gg_s.power_level);		
				}
			}
		}

			
		//simple_bullets------------------------------
		all_simple_bullets=GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i=0;i<all_simple_bullets.Length;i++){
			curr_dist=Mathf.Abs(transform.position.z-all_simple_bullets[i].transform.position.z);
			curr_dist_y=Mathf.Abs(transform.position.y-all_simple_bullets[i].transform.position.y);
			// Bullets wider than 1 on x deal a flat 10. Others deal whatever damage_calc returns.
			if (curr_dist_y<size && curr_dist<size){
				if (all_simple_bullets[i].transform.localScale.x>1)
					hp=hp-10;
				else
					hp=hp-my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
			
			
		//laser-----------------
		if (my_gg_s.weapon_type==4){
			curr_dist_y=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			curr_dist=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
			// Weapon type 4 hits within a 35 box around the player. Each check has a 50% chance of
			// costing 20.
			if (curr_dist_y<size*2.5f && curr_dist<size*2.5f){
				if (Random.value<0.5)
					hp=hp-20;				
			}
		}
		
		
		
		//bolt-----------------------	
		if (my_gg_s.hp>0 && my_gg_s.invisibility<=0 && my_gg_s.kamikaze_aura==null){
			curr_dist_y=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			curr_dist=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
			if (curr_dist_y<size && curr_dist<size){
				my_gg_s.hp=my_gg_s.hp-20;
				my_gg_s.screen_x=my_gg_s.screen_x-20;
				hp=hp-50;
				my_gg_s.invisibility=40;
			}
		}
	}






	/// <summary>
	/// A change in hp sets flash to 3 and whitens every renderer. Two more calls count it down to
	/// 0, at which point the materials are restored once and flash parks at -1. A new hit mid-flash
	/// restarts the count.
	/// </summary>
	public virtual void flashing () {
		if (pre_hp!=hp){
			pre_hp=hp;
			flash=3;
		}
		
		if (flash>0){
			if (flash==3){
				foreach (Component rend in renderers)
					rend.renderer.material=white_mat;
			}
			flash-=1;
		}
		
		if (flash==0){
			flash=-1;
			foreach (Component rend in renderers)
				rend.renderer.material=self_mat;
		}
	}







	/// <summary>
	/// Damage applied from outside. flashing picks it up on the next Update.
	/// </summary>
	public virtual void hp_down (float value) {
		hp=hp-value;
	}
}
