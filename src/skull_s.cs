/// <summary>
/// Runs a boss that holds position in front of the camera and cycles through three attacks on a
/// 1350-step loop. The attacks are blue lasers, then electro balls aimed at the player, then paired
/// rockets. It shares gg_s with its projectiles and pushes its hp to the GUI boss bar each Update.
/// bullets_verefy, run every second Update, subtracts player damage divided by a large boss factor,
/// and flashing whitens the body after hp changes. At zero hp it spawns end and an explosion, hides
/// the bar and destroys itself.
/// </summary>
[System.Serializable]
public class skull_s : UnityEngine.MonoBehaviour {
	private int quake_step;
	private UnityEngine.GameObject my_plane;
	/// <summary>
	/// bias shrinks by 0.5 per update from 80 to 0, sliding the boss from 152 to 72 units ahead of
	/// the camera over 160 updates.
	/// </summary>
	private float bias = 80;
	private UnityEngine.GameObject my_camera;
	public UnityEngine.GameObject obj0;
	private float random_rot = 80;
	private int i;
	private UnityEngine.GameObject[] all_bullets;
	private UnityEngine.GameObject[] all_electro;
	private UnityEngine.GameObject[] all_lasers;
	private UnityEngine.GameObject[] all_simple_bullets;
	private UnityEngine.GameObject[] all_fire;
	private int size = 45;
	public float hp = 10;
	private int under_electro;
	private int verefy_rel;
	public UnityEngine.Material white_mat;
	private UnityEngine.Material self_mat;
	private UnityEngine.Component[] renderers;
	private UnityEngine.Renderer curr_rend;
	private int flash;
	private float pre_hp;
	private gameplay_gui_s gui;
	private gg_s my_gg_s;
	public UnityEngine.GameObject end;
	public UnityEngine.GameObject exp;
	private int damage_rel;
	public UnityEngine.GameObject point1;
	public UnityEngine.GameObject point2;
	public UnityEngine.GameObject electro_ball;
	private boss7_electro_ball_s electro_ball_s;
	public UnityEngine.GameObject rocket;
	private boss5_rocket_s rocket_s;
	public UnityEngine.GameObject boss4_laser_blue;
	private boss4_laser_blue_s boss4_laser_blue_s;
	private int bullet_rel;
	private int step;
	public UnityEngine.GameObject sound_laser_shot;
	public UnityEngine.GameObject sound_rocket;
	public virtual void  Start (){
		my_plane = UnityEngine.GameObject.Find("plane1");
		my_camera = UnityEngine.GameObject.Find("camera");
		gui = (UnityEngine.GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s);
		gui.show_boss_hp = 1;
		my_gg_s = (UnityEngine.GameObject.Find("gg").GetComponent("gg_s") as gg_s);
		pre_hp = hp;
		renderers = gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
		// The restore material comes from the third child renderer, so at least three renderers
		// are needed.
		self_mat = renderers[2].renderer.material;
		my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
		my_plane = UnityEngine.GameObject.Find("plane1");
	}
	
	public virtual void  Update (){
		step += 1;
		// Lasers fire every 7 updates during steps 101–599 and electro balls every 21 during
		// 701–1099. Rocket pairs at 135° and 225° pitch fire every 31 during 1201–1349. bullet_rel
		// carries over between phases, so each phase's first shot timing depends on what the
		// previous one left.
		if (step > 100 && step < 600) {
			bullet_rel += 1;
			if (bullet_rel > 6) {
				bullet_rel = 0;
				boss4_laser_blue_s = (UnityEngine.Object.Instantiate(boss4_laser_blue, point1.transform.position, UnityEngine.Quaternion.Euler(90 + UnityEngine.Random.value * 180, 0, 0)) as UnityEngine.GameObject).GetComponent("boss4_laser_blue_s") as boss4_laser_blue_s;
				boss4_laser_blue_s.speed = 5;
				boss4_laser_blue_s.my_camera = my_camera;
				boss4_laser_blue_s.my_gg_s = my_gg_s;
				boss4_laser_blue_s.transform.Translate(UnityEngine.Vector3.forward * 5);
				(UnityEngine.Object.Instantiate(sound_laser_shot, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject).SendMessage("set_volume", my_gg_s.sound_value);
			}
		}
		if (step > 700 && step < 1100) {
			bullet_rel += 1;
			if (bullet_rel > 20) {
				bullet_rel = 0;
				electro_ball_s = (UnityEngine.Object.Instantiate(electro_ball, point1.transform.position, UnityEngine.Quaternion.LookRotation(my_gg_s.transform.position - point1.transform.position)) as UnityEngine.GameObject).GetComponent("boss7_electro_ball_s") as boss7_electro_ball_s;
				electro_ball_s.my_gg_s = my_gg_s;
				electro_ball_s.speed = 0.5f + UnityEngine.Random.value * 4;
				electro_ball_s.my_camera = my_camera;
				(UnityEngine.Object.Instantiate(sound_laser_shot, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject).SendMessage("set_volume", my_gg_s.sound_value);
			}
		}
		if (step > 1200 && step < 1350) {
			bullet_rel += 1;
			if (bullet_rel > 30) {
				bullet_rel = 0;
				rocket_s = (UnityEngine.Object.Instantiate(rocket, point2.transform.position, UnityEngine.Quaternion.Euler(135, 0, 0)) as UnityEngine.GameObject).GetComponent("boss5_rocket_s") as boss5_rocket_s;
				rocket_s.my_gg_s = my_gg_s;
				rocket_s.speed = 2;
				rocket_s.random_rot = 0.05f + UnityEngine.Random.value * 0.15f;
				rocket_s.transform.localScale = new UnityEngine.Vector3(0.7f, 0.7f, 0.7f);
				rocket_s = (UnityEngine.Object.Instantiate(rocket, point2.transform.position, UnityEngine.Quaternion.Euler(225, 0, 0)) as UnityEngine.GameObject).GetComponent("boss5_rocket_s") as boss5_rocket_s;
				rocket_s.my_gg_s = my_gg_s;
				rocket_s.speed = 2;
				rocket_s.random_rot = 0.05f + UnityEngine.Random.value * 0.15f;
				rocket_s.transform.localScale = new UnityEngine.Vector3(0.7f, 0.7f, 0.7f);
				(UnityEngine.Object.Instantiate(sound_rocket, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject).SendMessage("set_volume", my_gg_s.sound_value);
			}
		}
		// Reset after the rocket phase, so the next update restarts the loop at step 1.
		if (step == 1350) {
			step = 0;
		}
		if (!(bias <= 0)) {
			bias -= 0.5f;
		}
		UnityEngine.Vector3 position = transform.position;
		position.z = my_camera.transform.position.z + 72 + bias;
		transform.position = position;
		position = transform.position;
		position.y = my_plane.transform.position.y + 47;
		transform.position = position;
		// About 30% of updates pick a new pitch between 80 and 90, and obj0 eases 30% of the way
		// toward it each update, so the part jitters.
		if (!(UnityEngine.Random.value <= 0.7f)) {
			random_rot = 80 + UnityEngine.Random.value * 10;
		}
		obj0.transform.localRotation = UnityEngine.Quaternion.Lerp(obj0.transform.localRotation, UnityEngine.Quaternion.Euler(random_rot, -18.2644f, 179.2401f), 0.3f);
		verefy_rel += 1;
		if (verefy_rel == 2) {
			verefy_rel = 0;
			bullets_verefy();
		}
		flashing();
		// Destroy is deferred, so gui.boss_hp still receives the final hp below.
		if (!(hp > 0)) {
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Instantiate(end, transform.position, end.transform.rotation);
			gui.show_boss_hp = 0;
			(UnityEngine.Object.Instantiate(exp, transform.position + new UnityEngine.Vector3(30, 0, 0), UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject).SendMessage("set_size", 10);
			gui.flash = 1;
		}
		gui.boss_hp = hp;
	}
	
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	}
	
	public virtual void  bullets_verefy (){
		float inp_x;
		float inp_y;
		// Every damage source is divided by this value. With my_gg_s.boss_koeff at 1, fire at
		// power_level 2 removes 50 / 3000 ≈ 0.0167 hp.
		float boss_koeff = 3000 * my_gg_s.boss_koeff;
		all_fire = UnityEngine.GameObject.FindGameObjectsWithTag("fire");
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(all_fire); i++) {
			inp_y = UnityEngine.Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
			inp_x = UnityEngine.Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
			// size is an int, so size / 2 is 22, not 22.5.
			if (!(inp_x >= size * 1.5f) && !(inp_y >= size / 2)) {
				hp -= (38 + my_gg_s.power_level * 6) / boss_koeff;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
		if (my_gg_s.weapon_type == 3) {
			inp_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			if (!(inp_x >= size)) {
				if (!(transform.position.z <= my_gg_s.transform.position.z)) {
					// damage_rel is shared by weapons 3 and 4 and lets damage through on every
					// second qualifying check.
					damage_rel += 1;
					if (damage_rel > 1) {
						damage_rel = 0;
						hp -= (10 + my_gg_s.power_level * 2) / boss_koeff;
					}
				}
			}
		}
		all_simple_bullets = UnityEngine.GameObject.FindGameObjectsWithTag("simple_bullet");
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(all_simple_bullets); i++) {
			inp_y = UnityEngine.Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			inp_x = UnityEngine.Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if (!(inp_x >= size) && !(inp_y >= size / 2)) {
				if (!(all_simple_bullets[i].transform.localScale.x <= 1)) {
					hp -= 15 / boss_koeff;
				}
				else {
					hp -= my_gg_s.damage_calc() / boss_koeff;
				}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		if (my_gg_s.weapon_type == 4) {
			inp_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (!(inp_x >= size * 1.5f) && !(inp_y >= size * 1.5f)) {
				damage_rel += 1;
				if (damage_rel > 1) {
					damage_rel = 0;
					hp -= 20 / boss_koeff;
				}
			}
		}
		// Unlike the regular enemy, the boss loses no hp on contact. The player is hit inside a 22
		// by 45 box and made invisible for 40.
		if (!(my_gg_s.hp <= 0) && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
			inp_x = UnityEngine.Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
			inp_y = UnityEngine.Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
			if (!(inp_x >= size / 2) && !(inp_y >= size)) {
				my_gg_s.hp = my_gg_s.hp - 20;
				my_gg_s.screen_x = my_gg_s.screen_x - 20;
				my_gg_s.invisibility = 40;
			}
		}
	}
	
	public virtual void  flashing (){
		if (pre_hp != hp) {
			pre_hp = hp;
			flash = 2;
		}
		if (flash > 0) {
			if (flash == 2) {
				foreach (UnityEngine.Component component in renderers) {
					// The ring, effect and rocket cannon renderers keep their own materials. A
					// flash value of 2 leaves the rest white for one call before restoring them.
					if (component.gameObject.name != "skull_ring" && component.gameObject.name != "skull_ef" && component.gameObject.name != "cannon_rocket") {
						component.renderer.material = white_mat;
					}
				}
			}
			flash -= 1;
		}
		if (flash == 0) {
			flash = -1;
			foreach (UnityEngine.Component component in renderers) {
				if (component.gameObject.name != "skull_ring" && component.gameObject.name != "skull_ef" && component.gameObject.name != "cannon_rocket") {
					component.renderer.material = self_mat;
				}
			}
		}
	}
	
	public virtual void  hp_down (float value){
		hp -= value;
	}
	
	public virtual void  Main (){
	}
}
