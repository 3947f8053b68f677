/*
 * Drives one enemy that spins in along y for 99 frames, then jumps to a spot ahead of my_camera
 * and flies back toward it along z while easing in y, firing bullets aimed at my_gg_s. Update
 * counts frames in step and picks the phase from that count. Every second frame bullets_verefy
 * measures y and z distances to tagged objects and to my_gg_s and subtracts hp. flashing compares
 * hp with pre_hp each frame to turn the child renderers white for a moment. The enemy removes
 * itself once far behind the camera, or when hp reaches 0, when it spawns exp and sometimes bonus.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
[Serializable]

public class enemy12_s : MonoBehaviour {
	public gg_s my_gg_s;
	private int i;	
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	/// <summary>
	/// Half-width of the hit boxes in y and z: 15 for simple bullets and contact, 22.5 in y for
	/// fire and weapon type 3, 37.5 for weapon type 4.
	/// </summary>
	private int size = 15;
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
	/// <summary>
	/// Starting at 70, above the threshold of 30, makes the first shot fire on the first frame of
	/// the attack phase.
	/// </summary>
	private int bullet_rel = 70;
	public string dir;
	private int step;
	private float speed = 0.5F;

	public GameObject exp;
	
	// Use this for initialization
	public virtual void Start () {
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		// Only the first renderer's material is kept, and flashing puts this one material back on
		// every child renderer.
		self_mat = renderers[0].renderer.material;
		
		transform.rotation = Quaternion.Euler(90,0,0);
		if(dir == "down") transform.rotation = Quaternion.Euler(-90,0,0);

		my_gg_s.enemy_created++;
	}
		
	// Update is called once per frame
	public virtual void Update () {
		// Difficulty scaling runs only on the first Update, because step is incremented right
		// after it.
		if(step == 0){
			if(my_gg_s.diff == 1) hp *= my_gg_s.easy_koeff;
			if(my_gg_s.diff == 2) hp *= my_gg_s.norm_koeff;
			if(my_gg_s.diff == 3) hp *= my_gg_s.hard_koeff;
		}		
		step++;

		Vector3 pos;
		
		// Frames 1 to 99: speed grows by 0.05 before each move, from 0.55 up to 5.45, so the enemy
		// speeds up along y and spins at three times that many degrees per frame.
		if(step < 100) {
			speed += 0.05F;
			if(dir == "up") {
				transform.Rotate(0,0,speed*3);
				pos = transform.position;
				pos.y = transform.position.y + speed;
				transform.position = pos;
			}
			if(dir == "down") {
				transform.Rotate(0,0,-speed*3);
				pos = transform.position;
				pos.y = transform.position.y - speed;
				transform.position = pos;
			}
		}

		// On frame 100 speed is reset and the enemy is placed 100 units ahead of the camera in z
		// and 80 above or below it, with no rotation.
		if(step == 100) {
			speed = 0;
			pos = transform.position;
			pos.z = my_camera.transform.position.z + 100;
			transform.position = pos;
			transform.rotation = Quaternion.Euler(0,0,0);
			pos = transform.position;
			if(dir == "up") pos.y = my_camera.transform.position.y + 80;	
			else pos.y = my_camera.transform.position.y - 80;	
			transform.position = pos;
		}
		
		if(step > 100) {
			speed += 0.025F;
			pos = transform.position;
			pos.z = transform.position.z - speed;
			transform.position = pos;
			if(dir == "up") {
				transform.Rotate(0,0,speed);
				pos = transform.position;
				// Closes 1/30 of the gap to 10 units above the camera each frame. For example,
				// starting 80 above, the first step is 70/30, about 2.33 units.
				pos.y = transform.position.y - ((transform.position.y-my_camera.transform.position.y-10)/30);
				transform.position = pos;
			}
			else {
				transform.Rotate(0,0,-speed);
				pos = transform.position;
				pos.y = transform.position.y - ((transform.position.y-my_camera.transform.position.y+10)/30);
				transform.position = pos;
			}
			
            // After the first shot, one bullet fires every 31 frames. Each is aimed at my_gg_s and
            // grown by one unit on each axis.
            bullet_rel++;
            if (bullet_rel > 30){
                bullet_rel = 0;

                bullet_s = ((GameObject)Instantiate(bullet,transform.position,Quaternion.LookRotation(my_gg_s.transform.position - transform.position))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
            }
		}
		
		// Falling 130 units behind the camera counts as a miss. Destroy only takes effect at the
		// end of the frame, so the counter still increments.
		if(transform.position.z < my_camera.transform.position.z - 130){
			Destroy(gameObject);
			my_gg_s.enemy_miss++;
		}

        verefy_rel++;
        if (verefy_rel == 2) {
            verefy_rel = 0;
            bullets_verefy();
        }

		flashing();

		if(my_net != null) hp -= 0.3F;
                
        // set_size receives this enemy's x scale. Random.value > 0.8 gives about a one-in-five
        // chance of dropping bonus.
        if (hp <= 0)  {
			((GameObject)Instantiate(exp, transform.position , Quaternion.Euler(0, 0, 0))).SendMessage("set_size",transform.localScale.x);
			if(Random.value > 0.8F) Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
            Destroy(gameObject);
        }
	}

	/// <summary>
	/// Disabling the component stops Unity from calling Update, which freezes movement, firing, hit
	/// checks and flashing until play is called.
	/// </summary>
	public virtual void pause(){
		enabled = false;
	}

	public virtual void play(){
		enabled = true;
	}

	/// <summary>
	/// Each check compares y and z distances separately, like a box, and ignores x. Damage adds up,
	/// so one call can apply several hits.
	/// </summary>
	public virtual void bullets_verefy () {
		float y_razn;
		float z_razn;

        all_fire = GameObject.FindGameObjectsWithTag("fire");
        for (i = 0; i < all_fire.Length; i++) {
			z_razn = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			y_razn = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
            
			// For example, power_level 3 deals 26, and the fire object is sent enemy_collision.
			if(!(y_razn >= size*1.5F || z_razn >= size)) {
				hp -= 20+my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
        }

		// Weapon type 3 hits only within 22.5 in y while this enemy is further along z than
		// my_gg_s, and it lands on roughly half of the checks.
		if(my_gg_s.weapon_type == 3) {
			y_razn = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
		    if(!(y_razn >= size*1.5F))
				if(!(transform.position.z <= my_gg_s.transform.position.z))
					if(!(Random.value <= 0.5F))
						hp -= 7+my_gg_s.power_level;
		}

		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        for (i = 0; i < all_simple_bullets.Length; i++) {
			z_razn = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			y_razn = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
            
			if(!(y_razn >= size || z_razn >= size)) {
			    // Simple bullets scaled above 1 on x deal a flat 10. Others deal whatever
			    // damage_calc returns.
			    if(!(all_simple_bullets[i].transform.localScale.x <= 1)) hp -= 10;
				else hp -= my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
        }
	  if(my_gg_s.weapon_type == 4) {
			y_razn = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			z_razn = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
		    if(!(y_razn >= size*2.5F || z_razn >= size*2.5F))
				if(!(Random.value <= 0.5F))
					hp -= 20;
			
		}
	
		// Contact counts only while my_gg_s has hp, invisibility has run out and kamikaze_aura is
		// null. Setting invisibility to 40 then blocks repeat contact until it counts down.
		if(my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
			y_razn = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			z_razn = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
		    if(!(y_razn >= size || z_razn >= size))
			{
				my_gg_s.hp = my_gg_s.hp - 20;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}

	/// <summary>
	/// A change in hp sets flash to 3 and swaps in white_mat. Counting down reaches 0 on the third
	/// call, which restores self_mat and parks flash at -1, so the restore runs once. On the first
	/// call flash starts at 0, so self_mat is applied at once.
	/// </summary>
	public virtual void flashing () {
		if(pre_hp != hp) {
			pre_hp = hp;
			flash = 3;
		}
		if(flash > 0) {
			if(flash == 3) {
				foreach (Component rend in renderers) rend.renderer.material = white_mat;				
			}
			flash -= 1;
		}

		if(flash == 0) {
			flash = -1;
			foreach (Component rend in renderers) rend.renderer.material = self_mat;				
		}
	}

	/// <summary>
	/// The lowered hp is caught by flashing and by the death check on the next Update.
	/// </summary>
	public virtual void hp_down(float value){
		hp -= value;	
	}
}
