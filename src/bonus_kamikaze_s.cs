/*
 * Pickup that homes on gg. On contact while gg is alive, it plays a sound, signals
 * back_controller, attaches a kamikaze aura and switches gg to weapon_type 4 with full energy. On
 * any contact it also removes gg's active laser bullet and that bullet's two side planes, then
 * destroys itself. The fire and laser pickups destroy the same gg_s.kamikaze_aura field.
 */
using UnityEngine;

[System.Serializable]
public class bonus_kamikaze_s : MonoBehaviour{
	private gg_s my_gg_s;
	/// <summary>
	/// Prefab for the aura; this pickup only spawns one when gg has none.
	/// </summary>
	public GameObject kamikaze_aura;
	private GameObject back_controller;
	private float[] parameters_arr;
	
	public GameObject sound_voice;
	
	public bonus_kamikaze_s(){
		parameters_arr = new float[4];
	}
	public void Start(){
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		back_controller = GameObject.Find("back_controller");
	}
	public void Update(){
		if(collision(this.gameObject, my_gg_s.gameObject, 13)){
			if(my_gg_s.hp > 0){
				(Instantiate(sound_voice, this.transform.position, Quaternion.Euler(0, 0, 0))as GameObject).SendMessage("set_volume", my_gg_s.sound_value*1.3f);
				back_controller.SendMessage("set_color", "black");
				parameters_arr[0] = 1;
				parameters_arr[1] = 0;
				parameters_arr[2] = 0;
				parameters_arr[3] = 100;
				back_controller.SendMessage("change_color", parameters_arr);
				// The null check stops a second pickup from stacking another aura. Parenting the
				// aura to gg makes it follow gg's transform.
				if(my_gg_s.kamikaze_aura == null){
					my_gg_s.kamikaze_aura = Instantiate(kamikaze_aura, my_gg_s.transform.position, this.transform.rotation)as GameObject;
					my_gg_s.kamikaze_aura.transform.parent = my_gg_s.transform;
				}
				my_gg_s.weapon_type = 4;
				my_gg_s.energy = my_gg_s.energy_level;
			}
			// This runs even when gg is dead; the three Destroys remove the beam and both side
			// planes together.
			if(my_gg_s.my_laser_bullet_s != null){
				Destroy(my_gg_s.my_laser_bullet_s.gameObject);
				Destroy(my_gg_s.my_laser_bullet_s.left_plane);
				Destroy(my_gg_s.my_laser_bullet_s.right_plane);
			}
			
			Destroy(this.gameObject);
		}
		// Same homing step as the other pickups: a thirtieth of the remaining z-y distance per
		// frame.
		float angle = Mathf.Atan2(my_gg_s.transform.position.z - this.transform.position.z, my_gg_s.transform.position.y - this.transform.position.y); 
		float speed = Vector2.Distance(new Vector2(my_gg_s.transform.position.z,my_gg_s.transform.position.y), new Vector2(this.transform.position.z,this.transform.position.y)) / 30;
		
		if(my_gg_s.hp > 0){
			Vector3 position = this.transform.position;
			position.z = this.transform.position.z + Mathf.Sin(angle) * speed;
			this.transform.position = position;
			
			position = this.transform.position;
			position.y = this.transform.position.y + Mathf.Cos(angle) * speed;
			this.transform.position = position;
		}
	}
	public void pause(){this.enabled = false;}
	public void play(){this.enabled = true;}
	public bool collision(GameObject obj1, GameObject obj2, int size){
	    bool flag = false;
	    if(obj1.transform.position.z > obj2.transform.position.z - size)
	        if(obj1.transform.position.z < obj2.transform.position.z + size)
	            if(obj1.transform.position.y > obj2.transform.position.y - size)
	                if(obj1.transform.position.y < obj2.transform.position.y + size) flag = true;
	    return flag;
	}
}
