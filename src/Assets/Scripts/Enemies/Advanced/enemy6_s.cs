/// <summary>
/// Drives one enemy that flies forward along z while a growing backward speed slows it, reverses it
/// and then sets it spinning, easing toward a height set from the camera and target_y during its
/// first 100 frames. Update moves it, fires aimed bullets on a timer, removes it when it falls
/// behind the camera, and every second frame calls bullets_verefy to apply damage from the player's
/// shots and from ramming. flashing turns each hp change into a short white flash, and the shared
/// gg_s object keeps counts of created and missed enemies.
/// </summary>
[System.Serializable]
public class enemy6_s : UnityEngine.MonoBehaviour {

	public gg_s my_gg_s;

	private int i;


	private UnityEngine.GameObject[] all_bullets;


	private UnityEngine.GameObject[] all_electro;

	private UnityEngine.GameObject[] all_lasers;

	private UnityEngine.GameObject[] all_simple_bullets;

	private UnityEngine.GameObject[] all_fire;

	private int size;

	public float hp;


	private int under_electro;


	private UnityEngine.GameObject my_net;

	public UnityEngine.GameObject electro_net;

	private int verefy_rel;

	public UnityEngine.Material white_mat;

	private UnityEngine.Material self_mat;

	private UnityEngine.Component[] renderers;

	private UnityEngine.Renderer curr_rend;

	private int flash;

	private float pre_hp;

	public UnityEngine.GameObject bonus;

	public UnityEngine.GameObject bullet;

	private enemy_bullet_s bullet_s;

	public UnityEngine.GameObject my_camera;

	private int bullet_rel;

	public int y;

	private int step;

	public float target_y;

	private float right_speed;

	private float left_speed;

	private float rot_speed;
	public UnityEngine.GameObject exp;


	public enemy6_s ()
	{
		// size is the half-width of the square hit box in y and z used by bullets_verefy; starting
		// bullet_rel at 70 brings the first shot after 51 frames instead of 121.
		size = 13;
		hp = 10;
		bullet_rel = 70;
		right_speed = 3;
	}

	public virtual void  Start (){
		pre_hp = hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
		// The first child renderer's material is the one every renderer gets back after a flash.
		self_mat = renderers[0].renderer.material;
		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
	}

	public virtual void  Update (){
		if(step == 0) {
			// step is still 0 only on the first Update, so the difficulty coefficient scales hp
			// exactly once.
			if(my_gg_s.diff == 1) hp *= my_gg_s.easy_koeff;
			if(my_gg_s.diff == 2) hp *= my_gg_s.norm_koeff;
			if(my_gg_s.diff == 3) hp *= my_gg_s.hard_koeff;
		}
		step++;
		// Net z movement per frame is right_speed minus left_speed: +2.9 on the first frame, about
		// zero near frame 30, then backward and speeding up.
		left_speed += 0.1f;
		transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z - left_speed);
		transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z + right_speed);

		// Each frame covers 1/50 of the remaining gap to camera y minus 40 minus target_y.
		if(step < 100)
			transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y - (transform.position.y - my_camera.transform.position.y + 40 + target_y) / 50, transform.position.z);

		// Once it is moving backward, the roll speed grows by 0.1 per frame, and y picks the
		// direction.
		if (left_speed > right_speed) {
			rot_speed += 0.1f;
			if (y == 1)
				transform.Rotate (0, 0, rot_speed);
			else
				transform.Rotate (0, 0, -rot_speed); 
		}
		bullet_rel++;
		// One bullet every 121 frames, rotated to face the player's current position.
		if (bullet_rel > 120) {
			bullet_rel =0;
			bullet_s = (UnityEngine.Object.Instantiate(bullet, transform.position, UnityEngine.Quaternion.LookRotation(my_gg_s.transform.position - transform.position)) as UnityEngine.GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
		}
		// Falling 130 units behind the camera counts as a miss, not a kill.
		if (transform.position.z < my_camera.transform.position.z - 130){
			UnityEngine.Object.Destroy(this.gameObject);
			my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
		}
		verefy_rel++;
		if (verefy_rel == 2) {
			verefy_rel =0;
			bullets_verefy();
		}
		flashing();

		if (my_net != null)
			hp -= 0.3f;
		if (hp <= 0) {
			(UnityEngine.Object.Instantiate (exp, transform.position, UnityEngine.Quaternion.Euler(0,0,0)) as UnityEngine.GameObject).SendMessage("set_size", transform.localScale.x);
			if(UnityEngine.Random.value <= 0.8f)
				UnityEngine.Object.Instantiate (bonus, transform.position, UnityEngine.Quaternion.Euler (0, 0, 0));
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void  pause (){
		this.enabled = false;
	}

	public virtual void  play (){
		this.enabled = true;
	}

	public virtual void  bullets_verefy (){
		float dist_y = 0;
		float dist_x = 0;

		all_fire = UnityEngine.GameObject.FindGameObjectsWithTag("fire");
		i = 0;while(i < all_fire.Length){
			dist_x = UnityEngine.Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			dist_y = UnityEngine.Mathf.Abs(transform.position.y -  all_fire[i].transform.position.y);
			// A fire hit needs the shot within 19.5 in y and 13 in z.
			if(dist_y < size * 1.5 && dist_x < size)
			{
				hp -= 30 + my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
			i++;
		}

		// Weapon type 3 harms the enemy only within 26 of the player in y and ahead of it in z,
		// with a 50 percent chance per check.
		if (my_gg_s.weapon_type == 3) {
			dist_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (dist_y < size * 2)
			if (transform.position.z > my_gg_s.transform.position.z &&
				UnityEngine.Random.value <= 0.5)
				hp -= 10 + my_gg_s.power_level;
		}

		all_simple_bullets = UnityEngine.GameObject.FindGameObjectsWithTag("simple_bullet");
		i = 0;while(i < all_simple_bullets.Length){
			dist_x = UnityEngine.Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			dist_y = UnityEngine.Mathf.Abs(transform.position.y -  all_simple_bullets[i].transform.position.y);
			if(dist_y < size && dist_x < size)
			{
				// Bullets scaled above 1 deal a flat 10; all others use the player's damage_calc.
				if (all_simple_bullets[i].transform.localScale.x > 1)
					hp -= 10;
				else
					hp -= my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
			i++;
		}

		if (my_gg_s.weapon_type == 4) {
			dist_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			dist_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			// Weapon type 4 acts as a 32.5 box around the player, dealing 20 half the time.
			if(dist_y < size * 2.5 && dist_x < size * 2.5 &&
				UnityEngine.Random.value <= 0.5)
				hp -= 20;
		}

		// Ramming needs a living player with no invisibility and no kamikaze aura; it costs both
		// sides, and setting invisibility to 40 blocks further ramming while it stays above 0.
		if (my_gg_s.hp > 0){
			if(my_gg_s.invisibility <= 0){
				if(my_gg_s.kamikaze_aura == null){
					dist_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y -  transform.position.y);
					dist_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
					if(dist_y < size && dist_x < size){
						my_gg_s.hp =  my_gg_s.hp - 20;
						my_gg_s.screen_x = my_gg_s.screen_x - 20;
						hp -= 50;
						my_gg_s.invisibility = 40;
					}
				}
		}
		}
	}

	public virtual void  flashing (){
		// Any hp change since the last call restarts the flash: white is set on that frame and
		// kept for the next, then self_mat returns when flash reaches 0, and -1 makes that restore
		// run only once.
		if(pre_hp != hp){
			pre_hp = hp;
			flash = 3;
		}
		if(flash > 0){
			if(flash == 3){
				for(int ix5 = 0, a_len = renderers.Length; ix5 < a_len; ix5++)
				{
					renderers[ix5].renderer.material = white_mat;
				}
			}
			flash--;
		}
		if(flash == 0){
			flash = -1;
			for(int ix5 = 0, a_len = renderers.Length; ix5 < a_len; ix5++)
			{
				renderers[ix5].renderer.material = self_mat;
			}
		}
	}

	/// <summary>
	/// Damage dealt here is picked up by flashing and the hp check on the next Update.
	/// </summary>
	public virtual void  hp_down (float value){
		hp -= value;
	}


}
