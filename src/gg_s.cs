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
	public float easy_koeff = 0.6f;
	public float norm_koeff = 1;
	public float hard_koeff = 1.5f;
	public float boss_koeff = 1;
	public float sound_value;
	public float enemy_created;
	public float enemy_miss;
	public float damage;
	public virtual int damage_calc()
	{
		return 2 + power_level;
	}
}
