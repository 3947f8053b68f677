/*
 * Moves an enemy along -z at a fixed speed, and it may own a beam running toward the object in
 * second. The beam drains the player while the player sits between the two on y. It disappears
 * once second is destroyed. Hit checks every second frame, hit flashing, one-time difficulty
 * scaling and death with an explosion and bonus follow the same steps as in enemy10_s.
 */
using UnityEngine;

[System.Serializable]
public class enemy11_s : MonoBehaviour {
	public gg_s my_gg_s;
	private int i=0;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	public int size=15;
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
	
	public GameObject my_camera;
	public GameObject second;
	public float speed=0;
	public GameObject laser;
	public GameObject first;
	private GameObject my_laser;
	public float scale;
	public GameObject exp;
	
	private int step=0;


	// Use this for initialization
	public virtual void Start () {
		pre_hp=hp;
		renderers=gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat=renderers[0].renderer.material;
		// Only an object whose first field points at itself creates the laser. The laser is
		// parented so it follows this enemy, and its y scale is set to scale.
		if (first==gameObject){ 
			my_laser=Instantiate(laser,transform.position,transform.rotation) as GameObject;
			my_laser.transform.parent=transform;
			my_laser.transform.localScale=new Vector3(1,scale,1);
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		if (step==0){
			if (my_gg_s.diff==1)
				hp=hp*my_gg_s.easy_koeff;
			
			if (my_gg_s.diff==2)
				hp=hp*my_gg_s.norm_koeff;
			
			if (my_gg_s.diff==3)
				hp=hp*my_gg_s.hard_koeff;
		}
		
		
		
		
		step+=1;
		
		// After second is destroyed, Unity's null comparison is true and the laser is removed,
		// which ends the beam damage below.
		if (second==null)
			Destroy(my_laser);
			
		
		// Beam damage applies when the player is within 20 on z, below this enemy on y and above
		// second on y, not invisible and without kamikaze_aura. For example, with the enemy at y
		// 100, second at y 20 and the player at y 50, the player loses 3 hp every frame.
		// invisibility is not set here, so nothing gives the player a pause.
		if (my_laser!=null){
			if (my_gg_s.transform.position.z>transform.position.z-20){
			if (my_gg_s.transform.position.z<transform.position.z+20){
			if(my_gg_s.transform.position.y<transform.position.y){
			if(second!=null && my_gg_s.invisibility<=0 && my_gg_s.kamikaze_aura==null){
			if(my_gg_s.transform.position.y>second.transform.position.y){
				my_gg_s.hp=my_gg_s.hp-3;
			}}}}}
		}
		
		Vector3 pos=transform.position;
		pos.z=transform.position.z-speed;
		transform.position=pos;
		
		// Leaving 130 units behind the camera removes the enemy without changing enemy_miss.
		if (!(transform.position.z>=my_camera.transform.position.z-130)){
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
			
		// The explosion takes the x scale through set_size, and a bonus drops with probability
		// 0.8.
		if (hp<=0){
			(Instantiate(exp,transform.position,Quaternion.Euler(0,0,0)) as GameObject).SendMessage("set_size",transform.localScale.x);
			if (Random.value<=0.8)
				Instantiate(bonus,transform.position,Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
	}



	public virtual void pause () 
	{enabled=false;}


	public virtual void play () 
	{enabled=true;}




	/// <summary>
	/// Uses the public size (15 by default). Fire costs 60 + 5 × power_level and weapon type 3
	/// costs 10 + power_level. The other cases match the fixed values below.
	/// </summary>
	public virtual void bullets_verefy () {
		
		float curr_dist;
		float curr_dist_y;
		
		//fire_bullets--------------------
		all_fire=GameObject.FindGameObjectsWithTag("fire");
		for (i=0;i<all_fire.Length;i++){
			curr_dist=Mathf.Abs(transform.position.z-all_fire[i].transform.position.z);
			curr_dist_y=Mathf.Abs(transform.position.y-all_fire[i].transform.position.y);
			if (curr_dist_y<size*1.5f && curr_dist<size){
				hp=hp-(60+my_gg_s.power_level*5);
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		
		
		//line----------------------
		if (my_gg_s.weapon_type==3){
			curr_dist_y=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			if (curr_dist_y<size*1.5f){
				if (transform.position.z>my_gg_s.transform.position.z){
					if (Random.value<0.5)
						hp=hp-(10+my_gg_s.power_level);		
				}
			}
		}
		
		
		//simple_bullets------------------------------
		all_simple_bullets=GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i=0;i<all_simple_bullets.Length;i++){
			curr_dist=Mathf.Abs(transform.position.z-all_simple_bullets[i].transform.position.z);
			curr_dist_y=Mathf.Abs(transform.position.y-all_simple_bullets[i].transform.position.y);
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
			if (curr_dist_y<size*2.5f && curr_dist<size*2.5f){
				if (Random.value<0.5)
					hp=hp-20;				
			}
		}
		
		
		
		//bolt-----------------------	
		if (my_gg_s.hp>0 && my_gg_s.invisibility<=0 && my_gg_s.kamikaze_aura==null){
			curr_dist_y=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			curr_dist=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
			// Contact also sets invisibility to 40, which stops a repeat hit on the next checks.
			if (curr_dist_y<size && curr_dist<size){
				my_gg_s.hp=my_gg_s.hp-20;
				my_gg_s.screen_x=my_gg_s.screen_x-20;
				hp=hp-50;
				my_gg_s.invisibility=40;
			}
		}
	}







	
	

	/// <summary>
	/// Whitens renderers when hp changes, counts flash down from 3 and restores self_mat once it
	/// reaches 0.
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
	/// Outside damage is picked up by flashing on the next Update.
	/// </summary>
	public virtual void hp_down (float value) {
		hp=hp-value;
	}
}
