/*
 * Spinning bomb that dives 2 units down in both z and y each frame and damages gg on contact.
 * Every second frame it checks for hits from gg's fire shots, simple bullets and weapon types 3
 * and 4. Any hp change is picked up by flashing, which briefly turns the renderers white. At hp 0
 * or below it spawns an explosion and destroys itself. It also disappears once it is 130 units
 * behind the camera in z.
 */
using UnityEngine;

[System.Serializable]
public class boss1_bomb_s : MonoBehaviour{
	public GameObject mesh;
	public gg_s my_gg_s;
	private int i;
	private GameObject[] all_bullets;
	private GameObject[] all_fire;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private int size = 17;
	public float hp = 10;
	private int under_electro;
	private GameObject my_net;
	public GameObject electro_net;
	
	private int verefy_rel;
	
	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer curr_rend;
	private int flash;
	
	private float pre_hp;
	
	public GameObject bonus;
	public GameObject bullet;
	private enemy_bullet_s bullet_s;
	public GameObject my_camera;
	private int bullet_rel = 70;
	
	public GameObject blade;
	
	public float speed;
	public float dir_y;
	
	public GameObject exp;
	
	public GameObject sound_rocket;
	
	public boss1_bomb_s(){}
	public void Start(){
		pre_hp = hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		// Index 1 must exist, so the object needs at least two child renderers. This one material
		// is what every renderer gets back after a flash.
		self_mat = renderers[1].renderer.material;
		(Instantiate(sound_rocket, this.transform.position, Quaternion.Euler(0, 0, 0))as GameObject).SendMessage("set_volume", UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))*0.15f);
	}
	public void Update(){
		mesh.transform.Rotate(0,5,0);
		
		Vector3 position = this.transform.position;
		position.z -= 2;
		this.transform.position = position;
		position = this.transform.position;
		position.y -= 2;
		this.transform.position = position;
		if(this.transform.position.z < my_camera.transform.position.z - 130) Destroy(this.gameObject);
		
		verefy_rel++;
		// Hit checks run only every second frame, so each per-check damage lands at most once per
		// two frames.
		if(verefy_rel == 2){
			verefy_rel = 0;
			bullets_verefy();
		}
		
		flashing();
		if(my_net != null) hp -= 0.3f;
		if(hp <= 0){
			Instantiate(exp, this.transform.position, Quaternion.Euler(0, 0, 0));
			Destroy(this.gameObject);
		}
	}
	public void pause(){this.enabled = false;}
	public void play(){this.enabled = true;}
	public void bullets_verefy(){
	    float dist_y;
	    float dist_z;
	    all_fire = GameObject.FindGameObjectsWithTag("fire");
	    for(i = 0; i < all_fire.Length; i++){
	        dist_z = Mathf.Abs(this.transform.position.z - all_fire[i].transform.position.z);
	        dist_y = Mathf.Abs(this.transform.position.y - all_fire[i].transform.position.y);
	        // Fire hits count within 25.5 in y and 17 in z. For example, power_level 3 costs 26
	        // hp, and the shot is told it hit something.
	        if((dist_y < size * 1.5)&&(dist_z < size)){
	            hp -= 20 + my_gg_s.power_level*2;
	            all_fire[i].SendMessage("enemy_collision");
	        }
	    }
	    // The laser tests only y distance, which must be under 22.1. A bomb ahead of gg in z
	    // always takes damage; one behind takes it only half the time.
	    if(my_gg_s.weapon_type == 3){
	    	dist_y = Mathf.Abs(my_gg_s.transform.position.y - this.transform.position.y);
	    	if(dist_y < size*1.3)
	    		if((this.transform.position.z > my_gg_s.transform.position.z)||(Random.value <= 0.5))
	    			hp -= 7 + my_gg_s.power_level;
	    }
	    all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
	    for(i = 0; i < all_simple_bullets.Length; i++){
	        dist_z = Mathf.Abs(this.transform.position.z - all_simple_bullets[i].transform.position.z);
	        dist_y = Mathf.Abs(this.transform.position.y - all_simple_bullets[i].transform.position.y);
	        if((dist_y < size)&&(dist_z < size)){
	        	// Bullets with an x scale above 1 deal a flat 10.
	        	if(all_simple_bullets[i].transform.localScale.x <= 1) hp -= 2 + my_gg_s.power_level/2; else hp -= 10;
	            all_simple_bullets[i].SendMessage("enemy_collision");
	        }
	    }
	    if(my_gg_s.weapon_type == 4){
	        dist_y = Mathf.Abs(my_gg_s.transform.position.y - this.transform.position.y);
	        dist_z = Mathf.Abs(my_gg_s.transform.position.z - this.transform.position.z);
	        if((dist_y < size*2.5)&&(dist_z < size*2.5)&&(Random.value <= 0.5)) hp -= 20;
	    }
	    
	    // Contact hurts gg only when gg is alive, not invisible and without an aura. Setting
	    // invisibility to 40 blocks repeat hits while it stays above 0.
	    if((my_gg_s.hp > 0)&&(my_gg_s.invisibility <= 0)&&(my_gg_s.kamikaze_aura == null)){
	        dist_y = Mathf.Abs(my_gg_s.transform.position.y - this.transform.position.y);
	        dist_z = Mathf.Abs(my_gg_s.transform.position.z - this.transform.position.z);
	        if((dist_y < size)&&(dist_z < size)){
	            my_gg_s.hp -= 20;
	            my_gg_s.screen_x -= 20;
	            hp -= 50;
	            my_gg_s.invisibility = 40;
	        }
	    }
	}

    /// <summary>
    /// A change in hp since the last frame arms a three-step flash. At 3, renderers not named ef
    /// turn white. When the count reaches 0, self_mat is restored and flash is set to -1, so the
    /// restore runs once. Because flash starts at 0, the first frame also applies self_mat.
    /// </summary>
    public void flashing(){
		if(pre_hp != hp){
			pre_hp = hp;
			flash = 3;
		}
		if(flash > 0){
			if(flash == 3)
				foreach(Component rend in renderers)
					if(rend.gameObject.name != "ef")
						rend.renderer.material = white_mat;
			flash--;
		}
		if(flash == 0){
			flash = -1;
			foreach(Component rend in renderers)
				if(rend.gameObject.name != "ef")
					rend.renderer.material = self_mat;
		}
	}
	
	/// <summary>
	/// Lowers hp directly; flashing notices the change on the next Update.
	/// </summary>
	public void hp_down(float value){
		hp -= value;
	}
}
