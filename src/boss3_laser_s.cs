/*
 * Runs a laser beam that grows in y from zero scale, fires a thin fast enemy bullet every third
 * frame, replays sound_laser every 31 frames and scrolls plane1's texture. start_turn sets step to
 * 1, after which the beam sweeps 0.2 degrees per frame one way, sweeps back, and past frame 250
 * shrinks until destroyed.
 */
using System;

[Serializable]
public class boss3_laser_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject plane1;
	private float offset;
	private int step;
	public UnityEngine.GameObject bullet;
	private enemy_bullet_s bullet_s;
	private int rel;
	private UnityEngine.GameObject my_camera;
	private gg_s my_gg_s;
	public UnityEngine.GameObject sound_laser;
	private int sound_rel;
	
	public virtual void Start()
	{
		this.transform.localScale = new UnityEngine.Vector3(this.transform.localScale.x, 0, this.transform.localScale.z);
		my_camera = UnityEngine.GameObject.Find("camera");
		my_gg_s = ((gg_s)UnityEngine.GameObject.Find("gg").GetComponent("gg_s"));
		// Starting at 30 makes the first Update play the sound at once.
		sound_rel = 30;
	}
	
	public virtual void Update()
	{
		sound_rel++;
		if (sound_rel > 30)
		{
			sound_rel = 0;
			((UnityEngine.GameObject) UnityEngine.Object.Instantiate(sound_laser, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", this.my_gg_s.sound_value);
		}
		rel++;
		// Fires while step is below 250, including before start_turn; the x angle plus 180 sends
		// each bullet opposite to the beam's x angle, 25 units out from its position.
		if (rel == 3 && step < 250)
		{
			rel = 0;
			bullet_s = ((enemy_bullet_s)((UnityEngine.GameObject) UnityEngine.Object.Instantiate(bullet, this.transform.position, UnityEngine.Quaternion.Euler(this.transform.rotation.eulerAngles.x + 180, 0, 0))).GetComponent("enemy_bullet_s"));
			bullet_s.transform.Translate(UnityEngine.Vector3.forward * 25);
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.transform.localScale = new UnityEngine.Vector3(1, 0, 4);
			bullet_s.speed = 15;
		}
		// step stays 0 until start_turn, then counts frames: the beam turns forward on 2 to 99, 98
		// frames, and back on 121 to 239, 119 frames.
		if (step > 0)
		{
			step++;
		}
		if (step > 0 && step < 100)
		{
			this.transform.Rotate(0.2f, 0, 0);
		}
		if (step > 120 && step < 240)
		{
			this.transform.Rotate(( -0.2f), 0, 0);
		}
		// The 0.1 shrink outweighs the 0.03 growth below, a net 0.07 per frame, so a full-height
		// beam is gone in about 15 frames.
		if (step > 250)
		{
			this.transform.localScale = new UnityEngine.Vector3(this.transform.localScale.x, this.transform.localScale.y - 0.1f, this.transform.localScale.z);
			if (this.transform.localScale.y <= 0)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
		if (this.transform.localScale.y < 1)
		{
			this.transform.localScale = new UnityEngine.Vector3(this.transform.localScale.x, this.transform.localScale.y + 0.03f, this.transform.localScale.z);
		}
		// The offset gains 0.0714 per frame and wraps past 1 to 0, so the texture scroll repeats
		// every 15 frames.
		offset += 0.714f / 10;
		if (offset > 1)
		{
			offset = 0;
		}
		plane1.renderer.material.mainTextureOffset = new UnityEngine.Vector2(offset, 0);
	}
	
	public virtual void pause()
	{
		this.enabled = false;
	}
	
	public virtual void play()
	{
		this.enabled = true;
	}
	
	public virtual void start_turn()
	{
		step = 1;
	}
	public virtual void Main()
	{
	}
}
