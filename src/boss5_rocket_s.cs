/*
 * A homing rocket with its own hit points. It flies forward at speed and, after 40 frames, turns
 * toward the player each frame by the Lerp factor random_rot. It is removed after 500 frames, or
 * when hp reaches zero, where it leaves an explosion sized by its x scale. Every second frame
 * bullets_verefy applies hits from the player's shots and attacks and from ramming the player.
 * flashing then turns the renderers white for a few frames whenever hp changes, restoring the
 * material cached in Start.
 */
using UnityEngine;

[System.Serializable]
public class boss5_rocket_s : MonoBehaviour {
	// fields
	private int i;
	private GameObject[] all_fire;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private float size = 15;
	public float hp = 10;
	private int under_electro;
	private GameObject my_net;
	private int verefy_rel;
	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer curr_rend;
	private float flash;
	private float pre_hp;
	public gg_s my_gg_s;
	public float speed;
	private int step;
	public GameObject body;
	public float random_rot;
	public GameObject exp;

	// Methods
	public virtual void Start () {
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = renderers[0].renderer.material;
	}

	public virtual void Update () {
		// On the first Update only, hp is multiplied by the koeff for diff 1, 2 or 3; any other
		// diff leaves it unchanged. For example, hp 10 with a koeff of 1.5 becomes 15.
		if(step==0){
			if(my_gg_s.diff==1)hp*=my_gg_s.easy_koeff;
			if(my_gg_s.diff==2)hp*=my_gg_s.norm_koeff;
			if(my_gg_s.diff==3)hp*=my_gg_s.hard_koeff;
		}
		step++;
		if(step>40)transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(my_gg_s.transform.position-transform.position), random_rot);
		transform.Translate(Vector3.forward * speed);
		if(step>500){Destroy(gameObject);}
		body.transform.Rotate(0,0,10);
		
		verefy_rel++;
		if(verefy_rel == 2){
			verefy_rel=0;
			bullets_verefy();
		}
		flashing();
		
		if(my_net!=null){
			hp-=0.3f;
		}
		
		if(hp <= 0){
			// Destroy takes effect at the end of the frame, so the explosion below can still use
			// this transform.
			Destroy(gameObject);
			GameObject g_exp = (GameObject)Instantiate(exp,transform.position,Quaternion.Euler(0,0,0));
			g_exp.SendMessage("set_size",transform.localScale.x);
		}
	}

	public virtual void pause () {
		enabled = false;
	}

	public virtual void play () {
		enabled = true;
	}

	public virtual void bullets_verefy () {
		float dis_z;
		float dis_y;
		
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for (i=0; i<all_fire.Length; i++) {
			dis_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			dis_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			// Fire hits use a box 1.5 times the size, 22.5 units. They deal 10 + 2 × power_level,
			// so power 3 deals 16. The shot then gets enemy_collision.
			if(dis_y < size*1.5f && dis_z < size*1.5f){
				hp -= 10 + my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		
		if(my_gg_s.weapon_type==3){
			dis_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			// With weapon_type 3, a hit needs the rocket within 30 in y and ahead of the player in
			// z. It then lands with 50% chance per check, for 3 + power_level.
			if(!(dis_y >= size*2)){
				if(!(transform.position.z <= my_gg_s.transform.position.z) && !(Random.value <= 0.5f)){
					hp-=(3+my_gg_s.power_level);
				}
			}
		}
		
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i=0; i<all_simple_bullets.Length; i++) {
			dis_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			dis_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if(dis_y < size && dis_z < size){
				// Simple bullets with an x scale above 1 deal a flat 10. The others use the
				// player's damage_calc.
				if(all_simple_bullets[i].transform.localScale.x > 1){hp=hp-10;}else{hp-=my_gg_s.damage_calc();}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		
		if(my_gg_s.weapon_type==4){
			dis_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			dis_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			// With weapon_type 4, a hit needs overlap within 22.5 in y and z. It then lands with
			// 50% chance per check, for 10.
			if(!(dis_y >= size*1.5f) && !(dis_z >= size*1.5f)){
				if(!(Random.value <= 0.5f)){
					hp-=10;
				}
			}
		}
		
		if(!(my_gg_s.hp <= 0)){
			if(my_gg_s.invisibility<=0 && my_gg_s.kamikaze_aura==null){
				dis_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
				dis_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
				// A ram costs the player 10 hp and 20 screen_x and costs the rocket 50 hp. It sets
				// invisibility to 40, which blocks further rams while it stays above 0.
				if(!(dis_y >= size) && !(dis_z >= size)){
					my_gg_s.hp = my_gg_s.hp - 10;
					my_gg_s.screen_x = my_gg_s.screen_x - 20;
					hp -= 50;
					my_gg_s.invisibility = 40;
				}
			}
		}
	}

	/// <summary>
	/// Any hp change sets flash to 3 and swaps in white_mat. After the countdown reaches 0, the
	/// cached material is restored once, and flash is parked at -1. Children named boss5_rocket_ef
	/// keep their material throughout.
	/// </summary>
	public virtual void flashing () {
		if(pre_hp != hp){
			pre_hp = hp;
			flash = 3;
		}
		if(flash > 0){
			if(flash == 3){
				foreach (Component childRenderer in renderers) {
					if(childRenderer.gameObject.name != "boss5_rocket_ef"){childRenderer.renderer.material = white_mat;}
				}
			}
			flash-=1;
		}
		if(flash == 0){
			flash = -1;
			foreach (Component childRenderer in renderers) {
				if(childRenderer.gameObject.name != "boss5_rocket_ef"){childRenderer.renderer.material = self_mat;}
			}
		}
	}

	/// <summary>
	/// Other scripts can subtract hp here, and the change triggers the flash on the next Update.
	/// </summary>
	public virtual void hp_down (float value) {
		hp -= value;
	}

	public virtual void Main () {
	}
}
