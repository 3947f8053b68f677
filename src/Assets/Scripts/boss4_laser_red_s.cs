/*
 * Drives a red laser. It plays its sound on the first frame and then every 21 frames, and sprays
 * bullets every third frame for its first 70 frames. It stretches in z for up to 30 frames; after
 * frame 70 it shrinks by 0.1 per frame until its z scale goes below 0, then resets the background
 * color and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class boss4_laser_red_s : MonoBehaviour {
 	private float offset; 
 	public GameObject plane;
 	private int step;
 	
	public GameObject bullet; 
	private enemy_bullet_s bullet_s;
	private int rel = 0;
	
	private GameObject my_camera;
 	private gg_s my_gg_s;
	public int mode = 0;
	
	public GameObject sound_laser;
	private int sound_rel; 
	public void Start () {
		my_camera = GameObject.Find("camera");
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		// Starting at 20 makes the first Update play the sound immediately.
		sound_rel = 20;
	} 
	
	 	
	public void Update () {
		
		sound_rel++;
		if (sound_rel > 20) {
			sound_rel=0;
			((GameObject)Instantiate(sound_laser, new Vector3(0,0,0), Quaternion.Euler(0,0,0))).SendMessage("set_volume", my_gg_s.sound_value); 
		}
		 
		rel++; 
		// Fires on frames 3, 6 and so on up to 69, which is 23 bullets. Once step reaches 70, rel
		// runs past 3 and firing stops for good.
		if (rel == 3 && step<70) {
			rel = 0;
			// Mode 0 derives the bullet pitch from the laser's x angle; any other mode copies the
			// laser rotation and tips it 90 degrees.
			if (mode==0) {
				bullet_s =  ((GameObject)Instantiate(bullet, transform.position, Quaternion.Euler(transform.rotation.eulerAngles.x-90,180,180))).GetComponent("enemy_bullet_s") as enemy_bullet_s;	
			} else {
				bullet_s =  ((GameObject)Instantiate(bullet, transform.position, transform.rotation)).GetComponent("enemy_bullet_s") as enemy_bullet_s;
				bullet_s.transform.Rotate(90,0,0);
			}
			
			
			bullet_s.transform.Translate(Vector3.forward * 25);
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s; 
			// Zero y scale flattens the bullet.
			bullet_s.transform.localScale = new Vector3(1,0,1);
			bullet_s.speed = 15;
			bullet_s.size = 16;
		} 
		
		step++;
		if (step < 30) if (transform.localScale.z < 1) transform.localScale += new Vector3(0, 0, 0.05f);
		if (step > 70) {
			transform.localScale -= new Vector3(0, 0, 0.1f);
			if (transform.localScale.z < 0) {
				GameObject.Find("back_controller").SendMessage("set_color", "norm");
				Destroy(transform.gameObject);
			}
		}
		offset += 0.2f;
						
						
		if (offset > 1) offset = 0;
		plane.renderer.material.mainTextureOffset = new Vector2(offset, 0.00f);
	} 
	
	public void pause() {
		this.enabled = false;
	}
	
	public void play() {
		this.enabled = true;
	}
		
	
}
