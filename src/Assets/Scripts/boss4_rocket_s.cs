/*
 * A diving enemy rocket that spins its mesh each frame. For the first 119 frames it drifts
 * vertically relative to the camera. On frame 120 it is placed above the camera, and it then dives
 * until it falls 100 units below the camera and is destroyed. Every second frame it tests its
 * distance to player projectiles, the player's weapon zones and the player ship, subtracting hp.
 * Each hp change briefly whitens its renderers, and an explosion spawns when hp reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class boss4_rocket_s : MonoBehaviour {

	public GameObject mesh;
	public gg_s my_gg_s;
	int i;
	GameObject[] all_bullets;
	GameObject[] all_fire;
	GameObject[] all_electro;
	GameObject[] all_lasers;
	GameObject[] all_simple_bullets;
	int size = 17;
	public float hp = 10;
	int under_electro;
	GameObject my_net;
	public GameObject electro_net;
	int verefy_rel;
	public Material white_mat;
	Material self_mat;
	Component[] renderers;
	Renderer curr_rend;
	int flash;
	float pre_hp;

	public GameObject bonus;
	public GameObject bullet;
	enemy_bullet_s bullet_s;
	public GameObject my_camera;
	int bullet_rel = 70;

	public GameObject blade;

	public float speed;
	public float dir_y;
	public GameObject exp;

	int step;

	public virtual void  Start (){
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		// The material of the second renderer is kept as the one restored to every renderer after
		// a flash, so the object needs at least two child renderers.
		self_mat = renderers[1].renderer.material;
	}

	public virtual void  Update (){
		mesh.transform.Rotate (0,5,0);
		step++;

		if (step == 120){
			Vector3 position = transform.position;
			// The z offset lands between 100 behind and 160 ahead of the camera.
			position.z = my_camera.transform.position.z - 100 + Random.value * 260;
			transform.position = position;
			position = transform.position;
			position.y = my_camera.transform.position.y + 80;
			transform.position = position;

		}
		if (step < 120){
			Vector3 position = transform.position;
			// The rocket moves away from the camera's y minus 100 by 1/35 of the gap each frame;
			// with camera y 0 and rocket y 50 the gap is -150, so y becomes about 54.3.
			position.y = transform.position.y - (my_camera.transform.position.y-100-transform.position.y)/35;
			transform.position = position;
		}
		else{
			transform.rotation = Quaternion.Euler(130,180,180);
			Vector3 position = transform.position;
			position.z = transform.position.z - 2;
			transform.position = position;
			position = transform.position;
			position.y = transform.position.y - 2;
			transform.position = position;

		}
		if (transform.position.y < my_camera.transform.position.y-100)
			Destroy(gameObject);
		verefy_rel ++;
		// The hit scan runs every second frame.
		if (verefy_rel == 2){
			verefy_rel = 0;
			bullets_verefy();
		}

		flashing();
		if (my_net != null)
			hp -= 0.3f;

		if (hp <= 0){
			Instantiate (exp, transform.position, Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
	}



		public virtual void  pause (){
		enabled = false;
	}
		
		public virtual void  play (){
		enabled = true;
	}
	
	public virtual void  bullets_verefy (){
		float pos_y = 0;
		float pos_z = 0;
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for(i = 0; i < (all_fire).Length; i ++){
			pos_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			pos_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			// Fire hits use a box 1.5 times taller than it is deep: 25.5 by 17.
			if (pos_y < 1.5f*size && pos_z < size){
				hp -= (20+my_gg_s.power_level*2);
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		if (my_gg_s.weapon_type == 3){
			pos_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (pos_y < size*1.3f){
			if (transform.position.z > my_gg_s.transform.position.z && Random.value > 0.5f)
				hp -= (7+my_gg_s.power_level);
			}
		}
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for(i = 0; i < (all_simple_bullets).Length; i ++){
			pos_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			pos_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if (pos_y < size && pos_z < size){
				// Simple bullets with x scale above 1 deal a flat 10 instead of the player's
				// calculated damage.
				if (all_simple_bullets[i].transform.localScale.x > 1)
					hp -= 10;
				else
					hp -= my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		if (my_gg_s.weapon_type == 4){
			pos_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			pos_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (pos_y < 2.5f*size && pos_z < 2.5f*size && Random.value > 0.5f)
				hp-=20;
		}
		// Contact damage needs a living player with no invisibility and no kamikaze aura. Setting
		// invisibility to 40 blocks this check while it stays above zero.
		if (my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null){
			pos_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			pos_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (pos_y < size && pos_z < size){
				my_gg_s.hp -= 20;
				my_gg_s.screen_x -= 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}

	public virtual void  flashing (){
		// Any hp change, including from hp_down, sets flash to 3. The white material is applied at
		// 3, and the count falls to 0 over three calls. At 0 the original material is restored
		// once and flash goes to -1.
		if (pre_hp != hp){
			pre_hp = hp;
			flash = 3;
		}
		if (flash > 0){
			if (flash == 3)
				foreach(Renderer cr in renderers){
					if (cr.gameObject.name != "ef")
						cr.renderer.material = white_mat;
				}
				flash -= 1;
		}
		if (flash == 0){
			flash = -1;
			foreach(Renderer cr in renderers){
				if (cr.gameObject.name != "ef")
					cr.renderer.material = self_mat;
			}
		}
	}
	public virtual void  hp_down (float value){
		hp -= value;
	}
}
