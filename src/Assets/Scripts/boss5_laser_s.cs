/*
 * A rotating boss laser emitter. It plays a laser sound every 30 frames and scrolls the texture of
 * four beam objects. Every second frame it fires four boss5_laser_bullet_s projectiles, spaced 90
 * degrees apart around its local x axis, each with speed 15. Start finds the player's gg_s on the
 * object named gg. Each projectile gets that reference before its first Update, because the
 * projectile's collision check reads it.
 */
using UnityEngine;

[System.Serializable]
public class boss5_laser_s : MonoBehaviour {
	private float offset;
	private int laser_rel;
	public GameObject bullet;
	private int bullet_rel;
	private boss5_laser_bullet_s bullet_s;
	public GameObject laser1;
	public GameObject laser2;
	public GameObject laser3;
	public GameObject laser4;
	private gg_s my_gg_s;
	public GameObject sound_laser;
	private int sound_rel;

	// Methods
	public virtual void Start () {
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		// The counter starts at 25, so the first sound plays on the fifth Update and then every 30
		// frames. Each sound takes the player's sound_value as its volume.
		sound_rel = 25;
	}

	public virtual void Update () {
		sound_rel++;
		if(sound_rel == 30){
			sound_rel=0;
			GameObject go = (GameObject)Instantiate(sound_laser,new Vector3(0,0,0),Quaternion.Euler(0,0,0));
			go.SendMessage("set_volume",my_gg_s.sound_value);
		}
		// The emitter turns 0.6 degrees per frame about x, so the beams and each bullet fan sweep
		// a full circle in 600 frames.
		transform.Rotate(0.6f,0,0);
		laser_rel = 0;
		// The offset steps by 0.2 and wraps back to 0 once it passes 1, which keeps the beam
		// texture scrolling in a loop.
		offset += 0.2f;
		if(offset > 1)offset=0;
		laser1.renderer.material.mainTextureOffset = new Vector2(offset,0);
		laser2.renderer.material.mainTextureOffset = new Vector2(offset,0);
		laser3.renderer.material.mainTextureOffset = new Vector2(offset,0);
		laser4.renderer.material.mainTextureOffset = new Vector2(offset,0);
		
		bullet_rel++;
		// The counter goes 1, then 2, firing on 2 and resetting to 0, so a volley of four leaves
		// every second frame.
		if(bullet_rel > 1){
			bullet_rel=0;
			// Each bullet copies the emitter's rotation. The extra local x rotation then aims the
			// four bullets in perpendicular directions.
			bullet_s = ((GameObject)Instantiate(bullet,transform.position,transform.rotation)).GetComponent("boss5_laser_bullet_s") as boss5_laser_bullet_s;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 15;
			bullet_s.transform.Rotate(0,0,0);
			
			bullet_s = ((GameObject)Instantiate(bullet,transform.position,transform.rotation)).GetComponent("boss5_laser_bullet_s") as boss5_laser_bullet_s;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 15;
			bullet_s.transform.Rotate(90,0,0);
			
			bullet_s = ((GameObject)Instantiate(bullet,transform.position,transform.rotation)).GetComponent("boss5_laser_bullet_s") as boss5_laser_bullet_s;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 15;
			bullet_s.transform.Rotate(180,0,0);
			
			bullet_s = ((GameObject)Instantiate(bullet,transform.position,transform.rotation)).GetComponent("boss5_laser_bullet_s") as boss5_laser_bullet_s;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 15;
			bullet_s.transform.Rotate(270,0,0);
		}
	}

	public virtual void pause () {
		enabled = false;
	}

	public virtual void play () {
		enabled = true;
	}

	public virtual void Main () {
	}
}
