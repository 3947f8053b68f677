/*
 * A short-lived laser projectile that moves forward each frame and expires after 12 frames. If it
 * overlaps the player in y and z, it damages the player unless the player has kamikaze_aura or
 * invisibility, then removes itself.
 */
using UnityEngine;

[System.Serializable]
public class boss5_laser_bullet_s : MonoBehaviour {
	public int speed = 4;
	public GameObject my_camera;
	public gg_s my_gg_s;
	public float size;
	private int step = 0;

	// Methods
	public virtual void Start () {
	}

	public virtual void Update () {
		transform.Translate(Vector3.forward*speed);
		// The float size is cast to int, which drops the fraction: a size of 7.9 tests against 7.
		if(collision(gameObject,my_gg_s.gameObject,(int)size)){
		  if(my_gg_s.kamikaze_aura==null && my_gg_s.invisibility<=0){
				// Damage scales with the projectile's z scale: a z scale of 2 takes 6 hp.
				my_gg_s.hp = my_gg_s.hp - 3*transform.localScale.z;
			}
			Destroy(gameObject);
		}
		
		step++;
		if(step == 12){
			Destroy(gameObject);
		}
	}

	public virtual void pause () {
		enabled = false;
	}

	public virtual void play () {
		enabled = true;
	}

	/// <summary>
	/// The overlap test is a square box in the y-z plane that ignores x. Both distances must be
	/// strictly below size.
	/// </summary>
	public virtual bool collision (GameObject obj1, GameObject obj2, int size) {
		bool result = false;
		float dis_z;
		float dis_y;
		dis_z = Mathf.Abs(obj1.transform.position.z - obj2.transform.position.z);
		dis_y = Mathf.Abs(obj1.transform.position.y - obj2.transform.position.y);
		if(dis_y < size && dis_z < size)result = true;
		return result;
	}

	/// <summary>
	/// Any hit destroys the projectile, whatever the value.
	/// </summary>
	public virtual void hp_down (float value) {
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
}
