/// <summary>
/// Moves one enemy toward and past the camera, reading and writing shared game state in my_gg_s.
/// The first Update scales hp by the difficulty factor from my_gg_s. After that, each Update slows
/// the enemy, spins it, fires an aimed bullet on a timer and drifts it in z and y. It runs
/// bullets_verefy every second call and flashing on every call: bullets_verefy lowers hp from
/// player shots, beam weapons and body contact, and flashing whitens the model after any hp change.
/// At zero hp it leaves an explosion, sometimes a bonus, and destroys itself. Falling 130 units
/// behind the camera counts as a miss.
/// </summary>
[System.Serializable]
public class enemy1_s : UnityEngine.MonoBehaviour {
	public gg_s my_gg_s;
	private int i;
	private UnityEngine.GameObject[] all_bullets;
	private UnityEngine.GameObject[] all_fire;
	private UnityEngine.GameObject[] all_electro;
	private UnityEngine.GameObject[] all_lasers;
	private UnityEngine.GameObject[] all_simple_bullets;
	private int size = 17;
	public float hp = 10;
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
	/// <summary>
	/// Starting at 70 makes the first shot come after 131 updates. Later shots come every 201,
	/// because the counter restarts at 0 and fires once it passes 200.
	/// </summary>
	private int bullet_rel = 70;
	public UnityEngine.GameObject blade;
	public float speed;
	public float dir_y;
	public UnityEngine.GameObject exp;
	private int step;
	public virtual void  Start (){
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
		// The first child renderer's material is what flashing restores on every renderer, so at
		// least one Renderer must exist in the children.
		self_mat = renderers[0].renderer.material;
		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
	}
	
	public virtual void  Update (){
		if (step == 0) {
			if (my_gg_s.diff == 1) {
				hp *= my_gg_s.easy_koeff;
			}
			if (my_gg_s.diff == 2) {
				hp *= my_gg_s.norm_koeff;
			}
			if (my_gg_s.diff == 3) {
				hp *= my_gg_s.hard_koeff;
			}
		}
		step += 1;
		// Speed drops by 0.001 per update while above 0.2; a speed of 1 takes about 800 updates to
		// reach that floor.
		if (!(speed <= 0.2f)) {
			speed -= 0.001f;
		}
		transform.Rotate(0, 0, dir_y * 30);
		blade.transform.Rotate(0, 0, 25);
		bullet_rel += 1;
		if (bullet_rel > 200) {
			bullet_rel = 0;
			bullet_s = (UnityEngine.Object.Instantiate(bullet, transform.position, UnityEngine.Quaternion.LookRotation(my_gg_s.transform.position - transform.position)) as UnityEngine.GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
		}
		UnityEngine.Vector3 position = transform.position;
		position.z = transform.position.z - speed;
		transform.position = position;
		position = transform.position;
		position.y = transform.position.y + dir_y;
		transform.position = position;
		// Destroy takes effect after this Update, so the steps below still run this frame.
		if (!(transform.position.z >= my_camera.transform.position.z - 130)) {
			UnityEngine.Object.Destroy(gameObject);
			my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
		}
		verefy_rel += 1;
		if (verefy_rel == 2) {
			verefy_rel = 0;
			bullets_verefy();
		}
		flashing();
		if (my_net != null) {
			hp -= 0.3f;
		}
		if (!(hp > 0)) {
			(UnityEngine.Object.Instantiate(exp, transform.position, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject).SendMessage("set_size", transform.localScale.x);
			// Random.value above 0.8 gives roughly a one-in-five bonus drop.
			if (!(UnityEngine.Random.value <= 0.8f)) {
				UnityEngine.Object.Instantiate(bonus, transform.position, UnityEngine.Quaternion.Euler(0, 0, 0));
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	}
	
	/// <summary>
	/// Hits are boxes in the y–z plane, with inp_x holding the y gap and inp_y the z gap. Fire hits
	/// within 25.5 by 17 units for 20 plus twice power_level (26 at level 3), and each projectile
	/// that hits is sent enemy_collision.
	/// </summary>
	public virtual void  bullets_verefy (){
		float inp_x;
		float inp_y;
		all_fire = UnityEngine.GameObject.FindGameObjectsWithTag("fire");
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(all_fire); i++) {
			inp_y = UnityEngine.Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			inp_x = UnityEngine.Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			if (!(inp_x >= size * 1.5f) && !(inp_y >= size)) {
				hp -= 20 + my_gg_s.power_level * 2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		// Weapon 3 hurts only when the enemy is within 22.1 units of the player in y and ahead of
		// them in z. Even then it hits on about half the checks, for 7 plus power_level.
		if (my_gg_s.weapon_type == 3) {
			inp_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (!(inp_x >= size * 1.3f)) {
				if (!(transform.position.z <= my_gg_s.transform.position.z)) {
					if (!(UnityEngine.Random.value <= 0.5f)) {
						hp -= 7 + my_gg_s.power_level;
					}
				}
			}
		}
		all_simple_bullets = UnityEngine.GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(all_simple_bullets); i++) {
			inp_y = UnityEngine.Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			inp_x = UnityEngine.Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if (!(inp_x >= size) && !(inp_y >= size)) {
				// Simple bullets scaled above 1 in x deal a flat 10; the rest use the player's
				// damage_calc.
				if (!(all_simple_bullets[i].transform.localScale.x <= 1)) {
					hp -= 10;
				}
				else {
					hp -= my_gg_s.damage_calc();
				}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		if (my_gg_s.weapon_type == 4) {
			inp_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (!(inp_x >= size * 2.5f) && !(inp_y >= size * 2.5f)) {
				if (!(UnityEngine.Random.value <= 0.5f)) {
					hp -= 20;
				}
			}
		}
		// Contact needs a live player with invisibility at most 0 and no kamikaze_aura. It hurts
		// both sides, then sets invisibility to 40, which fails this same test.
		if (!(my_gg_s.hp <= 0) && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
			inp_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (!(inp_x >= size) && !(inp_y >= size)) {
				my_gg_s.hp = my_gg_s.hp - 20;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}
	
	public virtual void  flashing (){
		// An hp change sets flash to 3 and applies white_mat. Two more calls count it down, and
		// the third call, reaching 0, restores self_mat and parks flash at -1.
		if (pre_hp != hp) {
			pre_hp = hp;
			flash = 3;
		}
		if (flash > 0) {
			if (flash == 3) {
				foreach (UnityEngine.Component component in renderers) {
					component.renderer.material = white_mat;
				}
			}
			flash -= 1;
		}
		if (flash == 0) {
			flash = -1;
			foreach (UnityEngine.Component component in renderers) {
				component.renderer.material = self_mat;
			}
		}
	}
	
	public virtual void  hp_down (float value){
		hp -= value;
	}
	
	public virtual void  Main (){
	}
}
