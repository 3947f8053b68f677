/*
 * Moves a blue laser bolt straight forward each frame and removes it once it is more than 130 from
 * the camera in y or z. On box contact it deals 18 damage to the player unless kamikaze_aura or
 * invisibility protects them, and it is removed on contact either way.
 */
using UnityEngine;

[System.Serializable]
public class boss4_laser_blue_s : MonoBehaviour {
	public int speed = 4;	
 	/// <summary>
 	/// my_camera, my_gg_s and size are not set in this class, so Update needs them assigned before
 	/// its first run.
 	/// </summary>
 	public GameObject my_camera;
 	public gg_s my_gg_s;
 	public float size;
 	private float offset;
 	public GameObject plane;
	public void Start () {
	} 
	 
	public void Update () {
		
		
		transform.Translate(Vector3.forward * speed);
		if (transform.position.z > my_camera.transform.position.z + 130 || transform.position.y > my_camera.transform.position.y + 130 || transform.position.y < my_camera.transform.position.y - 130|| transform.position.z < my_camera.transform.position.z - 130) Destroy(transform.gameObject);
		
		if (collision(transform.gameObject, my_gg_s.gameObject, (int)size)) {
			if (my_gg_s.kamikaze_aura == null && my_gg_s.invisibility <= 0) my_gg_s.hp-=18;
			Destroy(transform.gameObject);
		} //collision
		
		offset += 0.2f;
				
				
		// The texture offset wraps to 0 once it passes 1.
		if (offset > 1) offset = 0;
		plane.renderer.material.mainTextureOffset = new Vector2(offset, 0.00f);
	} 
	
	public void pause() {
		this.enabled = false;
	}
	
	public void play() {
		this.enabled = true;
	}
	
	public bool collision(GameObject obj1, GameObject obj2, int size) {
		bool output = false;
		float dist_z;
		float dist_y;
		dist_z = Mathf.Abs(obj1.transform.position.z - obj2.transform.position.z);
		dist_y = Mathf.Abs(obj1.transform.position.y - obj2.transform.position.y);
		if (dist_y < size && dist_z < size) output = true;
		return output;		
	}
	
	/// <summary>
	/// Any damage from the player removes the bolt, whatever the value.
	/// </summary>
	public void hp_down(float value) {
		Destroy(transform.gameObject);
	}
	
}
