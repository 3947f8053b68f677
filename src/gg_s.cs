/*
 * Runs the player plane each frame: touch drags steer it inside a box around the camera, and its
 * weapon fires on a frame cooldown. Special weapons drain energy until the cannon returns, damage
 * taken is totalled, and hp at 0 costs a life or ends in death. Start loads upgrade levels, money,
 * sound and sensitivity from PlayerPrefs and saves the camera's position, on which both the
 * movement box and the shake are centred. Level controllers read dead and set to_side.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class gg_s : MonoBehaviour
{
	public float hp = 100;
	public int dead;
	public float money;
	public int life_level;
	public int attack_level;
	public float energy;
	public float energy_level;
	public int power_level;
	public int weapon_level;
	public int weapon_type;
	public int invisibility;
	public GameObject kamikaze_aura;
	public laser_bullet_s my_laser_bullet_s;
	public float quake;
	public float scroll;
	public int to_side;
	public float screen_x;
	public int diff;
	public float easy_koeff = 0.7f;
	public float norm_koeff = 1;
	public float hard_koeff = 1.4f;
	public float boss_koeff = 1;
	public float sound_value;
	public float enemy_created;
	public float enemy_miss;
	public float damage;
	public GameObject bullet;
	public GameObject fire;
	public GameObject laser;
	private GameObject my_camera;
	private Vector3 camera_pos;
	private pause_controller_s pause_controller_s;
	private float sens;
	private float pre_hp;
	private float pos_y;
	private float pos_z;
	private float touch_x;
	private float touch_y;
	private int fire_rel;
	private int i;

	public virtual void Start()
	{
		my_camera = GameObject.Find("camera");
		camera_pos = my_camera.transform.position;
		pause_controller_s = GameObject.Find("pause_controller").GetComponent("pause_controller_s") as pause_controller_s;
		diff = 2;
		// diff stays 2 unless diff_level is stored as a non-empty string.
		if (PlayerPrefs.GetString("diff_level") != string.Empty)
			diff = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("diff_level"));
		power_level = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("power_level"));
		weapon_level = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("weapon_level"));
		life_level = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("life_level"));
		attack_level = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("attack_level"));
		energy_level = UnityBuiltins.parseFloat(PlayerPrefs.GetString("energy_level"));
		money = UnityBuiltins.parseFloat(PlayerPrefs.GetString("money"));
		sound_value = UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"));
		sens = UnityBuiltins.parseFloat(PlayerPrefs.GetString("sens_value"));
		hp = 100;
		pre_hp = hp;
		pos_y = transform.position.y;
		pos_z = transform.position.z;
	}

	public virtual void Update()
	{
		if (hp > 0 && dead == 0 && to_side == 0)
		{
			move();
			if (pause_controller_s.was_loaded == 1)
				shoot();
		}
		// While leaving, the plane neither steers nor shoots and moves 3 units along z per frame,
		// unclamped.
		if (to_side == 1)
			pos_z += 3;

		// screen_x is a decaying z offset on top of pos_z: 10 becomes 9, then 8.1. The transform
		// is rebuilt from pos_y and pos_z every frame, so outside changes to it do not last.
		screen_x = screen_x * 0.9f;
		Vector3 position = transform.position;
		position.y = pos_y;
		position.z = pos_z + screen_x;
		transform.position = position;

		if (invisibility > 0)
			invisibility--;

		// Only drops count: hp going from 100 to 80 adds 20. The refill after a lost life also
		// sets pre_hp, so the refill is never counted as damage.
		if (hp < pre_hp)
			damage += pre_hp - hp;
		pre_hp = hp;

		weapons();

		quake = quake * 0.9f;
		if (quake < 0.1f)
			quake = 0;
		// The shake is centred on the camera position saved in Start, so the camera settles back
		// there once quake reaches 0.
		my_camera.transform.position = camera_pos + new Vector3(0, (Random.value - 0.5f) * quake, (Random.value - 0.5f) * quake);

		if (dead > 0)
			dead++;
		else if (hp <= 0)
		{
			// Each time hp reaches 0 a life is spent. With life_level 1, the first time refills hp
			// and gives 150 frames of invisibility; the second leaves −1 and sets dead.
			life_level--;
			if (life_level >= 0)
			{
				hp = 100;
				pre_hp = hp;
				invisibility = 150;
			}
			else
				dead = 1;
		}
	}

	// a drag of the first finger moves the plane, scaled by the sensitivity, inside the camera's window
	void move()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved)
			{
				// On an 800-pixel-wide screen with sens 0.5, an 80-pixel drag moves 80·260/800·1 =
				// 26 units. Only Moved adds, so a new touch's first frame just records its
				// position.
				pos_z += (touch.position.x - touch_x) * 260 / Screen.width * (sens + 0.5f);
				pos_y += (touch.position.y - touch_y) * 260 / Screen.width * (sens + 0.5f);
			}
			touch_x = touch.position.x;
			touch_y = touch.position.y;
		}
		if (pos_z < camera_pos.z - 120)
			pos_z = camera_pos.z - 120;
		if (pos_z > camera_pos.z + 120)
			pos_z = camera_pos.z + 120;
		if (pos_y < camera_pos.y - 70)
			pos_y = camera_pos.y - 70;
		if (pos_y > camera_pos.y + 70)
			pos_y = camera_pos.y + 70;
	}

	void shoot()
	{
		fire_rel++;
		if (weapon_type == 3 && my_laser_bullet_s == null)
			my_laser_bullet_s = (Instantiate(laser, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject).GetComponent("laser_bullet_s") as laser_bullet_s;
		if (weapon_type == 1 && fire_rel > 10)
		{
			fire_rel = 0;
			for (i = -1; i <= 1; i++)
				(Instantiate(fire, transform.position, Quaternion.Euler(i * 5, 0, 0)) as GameObject).GetComponent<simple_bullet_s>().my_camera = my_camera;
		}
		if ((weapon_type == 0 || weapon_type == 2) && fire_rel > 8)
		{
			fire_rel = 0;
			// Bullets fan out 6° apart around 0: weapon_level 3 gives −6, 0 and 6, and
			// weapon_level 2 gives −3 and 3.
			for (i = 0; i < weapon_level; i++)
				(Instantiate(bullet, transform.position, Quaternion.Euler((i - (weapon_level - 1) / 2f) * 6, 0, 0)) as GameObject).GetComponent<simple_bullet_s>().my_camera = my_camera;
		}
	}

	// a special weapon drains its energy; at 0, or at the level end's -1, the cannon comes back
	void weapons()
	{
		if (weapon_type != 0 && energy > 0)
		{
			// At 0.002 per frame, an energy of 1 lasts 500 frames.
			energy -= 0.002f;
			if (energy < 0)
				energy = 0;
		}
		if (weapon_type != 3 && my_laser_bullet_s != null)
			remove_laser();
		if (weapon_type != 0 && energy <= 0)
		{
			weapon_type = 0;
			remove_laser();
			Destroy(kamikaze_aura);
			GameObject.Find("back_controller").SendMessage("set_color", "norm");
		}
	}

	void remove_laser()
	{
		if (my_laser_bullet_s != null)
		{
			Destroy(my_laser_bullet_s.left_plane);
			Destroy(my_laser_bullet_s.right_plane);
			Destroy(my_laser_bullet_s.gameObject);
		}
		my_laser_bullet_s = null;
	}

	public virtual int damage_calc()
	{
		return 2 + power_level;
	}

	public virtual void pause()
	{
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}
}
