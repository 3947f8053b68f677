/*
 * Drives a cannon enemy that drifts in front of my_camera, sprays bullets four ways from a
 * spinning cannon_base, then speeds away along z. Start parents the four cannon points to
 * cannon_base and sets a first easing target. Update then calls smooth_move_process each frame and
 * picks a new random target whenever it reports arrival, while the step count drives the spin rate
 * and the retreat. Hit checks every second frame, the white flash when hp changes, the miss check
 * behind the camera and the death spawn work as in enemy12_s, but with a larger size and a contact
 * box that is longer in z.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]

public class enemy13_s : MonoBehaviour {
	public gg_s my_gg_s;
	private int i;	
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	/// <summary>
	/// Hit half-widths: 20 for simple bullets and in y for contact, 30 in y for fire and weapon
	/// type 3, 30 in z for contact, 50 for weapon type 4.
	/// </summary>
	private int size = 20;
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
	private int step;

	public GameObject cannon_base;
	public GameObject cannon1_point;
	public GameObject cannon2_point;
	public GameObject cannon3_point;
	public GameObject cannon4_point;

	public GameObject bullet;
	private enemy_bullet_s bullet_s;
	public GameObject my_camera;
	/// <summary>
	/// Starting above 5 makes the first spray fire on the first frame angle passes 10.
	/// </summary>
	private int bullet_rel = 70;
	private float angle;
	private float speed;

	public GameObject exp;
	
	/// <summary>
	/// Slots 0 to 2 hold the target x, y and z. Slots 3 and 4 hold the starting y and z distances,
	/// rounded up. Slots 5 and 6 hold the current y and z velocities, and slot 7 the change in
	/// velocity per call.
	/// </summary>
	private float[] smooth_move_vars = new float[10];
	private int mode;
	
	// Use this for initialization
	public virtual void Start () {
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = renderers[0].renderer.material;

		// Parenting makes the points move and rotate along with cannon_base.
		cannon1_point.transform.parent = cannon_base.transform;
		cannon2_point.transform.parent = cannon_base.transform;
		cannon3_point.transform.parent = cannon_base.transform;
		cannon4_point.transform.parent = cannon_base.transform;

		// The first target is level with the camera in y and 60 units ahead in z, with velocity
		// changing by 0.01 per frame.
		smooth_move_target(new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+60),0.01F);

		my_gg_s.enemy_created++;
	}
		
	// Update is called once per frame
	public virtual void Update () {
		if(step == 0){
			if(my_gg_s.diff == 1) hp *= my_gg_s.easy_koeff;
			if(my_gg_s.diff == 2) hp *= my_gg_s.norm_koeff;
			if(my_gg_s.diff == 3) hp *= my_gg_s.hard_koeff;
		}
		step++;
		
		// Until frame 700, each arrival picks a new target within 10 of the camera in y and 30 to
		// 50 units ahead in z. From frame 700 on, && skips smooth_move_process entirely, so easing
		// stops.
		if(step < 700 && smooth_move_process()) smooth_move_target(new Vector3(0,my_camera.transform.position.y - 10 + Random.value*20,my_camera.transform.position.z+30 + Random.value*20),0.01F);
		
		// angle is a spin rate in degrees per frame. It rises by 0.2 per frame over frames 51 to
		// 149, reaching 19.8. It falls over 251 to 349 to about 0, rises over 401 to 549 to 29.8,
		// then falls from 551 and is clamped at 0. The spin direction reverses from frame 350.
		if(step > 50) {
			if(step < 150) angle += 0.2F;
			if(step > 250 && step < 350) angle -= 0.2F;
			if(step > 400 && step < 550) angle += 0.2F;
			if(step > 550) angle -= 0.2F;
			
			if(!(angle >= 0)) angle = 0;
			
			if(step < 350) cannon_base.transform.Rotate(angle,0,0);
			else cannon_base.transform.Rotate(-angle,0,0);		
			
			// The retreat speed grows by 0.1 each frame after 200, so z drops by 0.1·n(n+1)/2 over
			// n frames, which is 5.5 after 10 frames.
			if(step > 200) {	
				speed +=0.1F;
				Vector3 pos = transform.position;
				pos.z = transform.position.z - speed;
				transform.position = pos;
			}
		}
		
		// Sprays only while angle is above 10, roughly frames 101 to 299 (0.2 × 51 = 10.2) and
		// again roughly 451 to 650.
		if(angle > 10) {
            bullet_rel++;
            // Every sixth frame, four bullets leave at 90-degree steps around x, offset by angle.
            // Each is scaled up by one and pushed 15 units along its own forward direction.
            if (bullet_rel > 5){
                bullet_rel = 0;

				bullet_s = ((GameObject)Instantiate(bullet,cannon_base.transform.position,Quaternion.Euler(cannon_base.transform.rotation.eulerAngles.x + angle,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
				bullet_s.transform.Translate(Vector3.forward*15);

				bullet_s = ((GameObject)Instantiate(bullet,cannon_base.transform.position,Quaternion.Euler(cannon_base.transform.rotation.eulerAngles.x + angle + 90,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
				bullet_s.transform.Translate(Vector3.forward*15);

				bullet_s = ((GameObject)Instantiate(bullet,cannon_base.transform.position,Quaternion.Euler(cannon_base.transform.rotation.eulerAngles.x + angle + 180,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
				bullet_s.transform.Translate(Vector3.forward*15);

				bullet_s = ((GameObject)Instantiate(bullet,cannon_base.transform.position,Quaternion.Euler(cannon_base.transform.rotation.eulerAngles.x + angle + 270,0,0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.my_camera = my_camera;
				bullet_s.my_gg_s = my_gg_s;
				bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1,1,1);
				bullet_s.transform.Translate(Vector3.forward*15);


            }
		}
		
		// Falling 130 units behind the camera counts as a miss. Destroy only takes effect at the
		// end of the frame, so the counter still increments.
		if(transform.position.z < my_camera.transform.position.z - 130){
			Destroy(gameObject);
			my_gg_s.enemy_miss++;
		}

		// Hit checks run on every second frame.
		verefy_rel++;
        if (verefy_rel == 2) {
            verefy_rel = 0;
            bullets_verefy();
        }

		flashing();

		if(my_net != null) hp -= 0.3F;
                
        // set_size receives the x scale. There is about a one-in-five chance of dropping bonus.
        if (hp <= 0)  {
			((GameObject)Instantiate(exp, transform.position , Quaternion.Euler(0, 0, 0))).SendMessage("set_size",transform.localScale.x);
			if(Random.value > 0.8F) Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
            Destroy(gameObject);
        }
	}

	/// <summary>
	/// Disabling the component stops Update, so movement, easing, spraying and hit checks all pause
	/// until play is called.
	/// </summary>
	public virtual void pause(){
		enabled = false;
	}

	public virtual void play(){
		enabled = true;
	}

	/// <summary>
	/// Distances are compared per axis in y and z, with x ignored. Several hits can land in one
	/// call.
	/// </summary>
	public virtual void bullets_verefy () {
		float y_razn;
		float z_razn;

        all_fire = GameObject.FindGameObjectsWithTag("fire");
        for (i = 0; i < all_fire.Length; i++) {
			z_razn = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			y_razn = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
            
			if(!(y_razn >= size*1.5F || z_razn >= size)) {
				hp -= 20+my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
        }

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
	
		if(my_gg_s.hp > 0 && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
			y_razn = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			z_razn = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
		    // The contact box is 20 in y but 30 in z. Invisibility 40 blocks repeat contact until
		    // it counts down.
		    if(!(y_razn >= size || z_razn >= size*1.5F))
			{
				my_gg_s.hp = my_gg_s.hp - 20;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}

	/// <summary>
	/// A change in hp sets flash to 3 and swaps in white_mat. Three calls later self_mat is
	/// restored once and flash parks at -1.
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

	public virtual void hp_down(float value){
		hp -= value;	
	}

		/// <summary>
		/// Records a new target and restarts both velocities from zero. x is stored, but only y and
		/// z are ever moved.
		/// </summary>
		public virtual void smooth_move_target(Vector3 position, float speed)	
	{		
		smooth_move_vars[0] = position.x;
		smooth_move_vars[1] = position.y;
		smooth_move_vars[2] = position.z;
		// smooth_move_process uses half of each rounded-up distance as the point where it switches
		// from speeding up to braking.
		smooth_move_vars[4] = Mathf.Ceil(Mathf.Abs(transform.position.z - smooth_move_vars[2]));
		smooth_move_vars[3] = Mathf.Ceil(Mathf.Abs(transform.position.y - smooth_move_vars[1]));
		smooth_move_vars[6] = 0;
		smooth_move_vars[5] = 0;
		smooth_move_vars[7] = speed;
	}
	
	/// <summary>
	/// For each axis, velocity grows while more than half the starting distance remains, then
	/// shrinks until it reaches 0 and the axis is marked done. For example, a 10-unit z gap with
	/// step 0.01 speeds up for about 32 calls, peaking near 0.32, then brakes by 0.01 per call.
	/// </summary>
	public virtual bool smooth_move_process()	
	{
		bool a = false;
		int h_done = 0;
		int z_done = 0;
		
		float h_razn = Mathf.Abs(transform.position.z - smooth_move_vars[2]);
		float v_razn = Mathf.Abs(transform.position.y - smooth_move_vars[1]);
		
		if(h_razn > smooth_move_vars[4]/2) smooth_move_vars[6] += smooth_move_vars[7];
		else {
			smooth_move_vars[6] -= smooth_move_vars[7];
			// An axis that starts at zero distance finishes on the first call, because half of 0
			// is never exceeded.
			if(!(smooth_move_vars[6] > 0)) {
				smooth_move_vars[6] = 0;
				z_done = 1;
			}
		}
		
		if(v_razn > smooth_move_vars[3]/2) smooth_move_vars[5] += smooth_move_vars[7];
		else {
			smooth_move_vars[5] -= smooth_move_vars[7];
			if(!(smooth_move_vars[5] > 0)) {
				smooth_move_vars[5] = 0;
				h_done = 1;
			}
		}

		Vector3 pos;
		
		// Moves toward the target by the current velocity. When the position already equals the
		// target, neither test moves it.
		if(!(transform.position.z >= smooth_move_vars[2])) {
			pos = transform.position;
			pos.z = transform.position.z + smooth_move_vars[6];
			transform.position = pos;
		}
		if(!(transform.position.z <= smooth_move_vars[2])) {
			pos = transform.position;
			pos.z = transform.position.z - smooth_move_vars[6];
			transform.position = pos;
		}
	
		if(!(transform.position.y >= smooth_move_vars[1])) {
			pos = transform.position;
			pos.y = transform.position.y + smooth_move_vars[5];
			transform.position = pos;
		}
		if(!(transform.position.y <= smooth_move_vars[1])) {
			pos = transform.position;
			pos.y = transform.position.y - smooth_move_vars[5];
			transform.position = pos;
		}

		if(h_done == 1 && z_done == 1) a = true;
		// With a step of 0, velocity can never grow, so the method reports arrival at once.
		if(smooth_move_vars[7] == 0) a = true;
				
		return a;
	}
}
