/*
 * Coin pickup that homes on gg; on contact it plays a sound, adds 15 to gg's money and destroys
 * itself. Unlike the weapon pickups, it is collected even when gg's hp is 0, though it stops
 * moving then.
 */
using UnityEngine;

[System.Serializable]
public class bonus_money_s : MonoBehaviour{
	private gg_s my_gg_s;
	public GameObject sound_money;
	
	public void Start(){
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	}
	public void Update(){
		if(collision(this.gameObject, my_gg_s.gameObject, 13)){
			(Instantiate(sound_money, this.transform.position, Quaternion.Euler(0, 0, 0))as GameObject).SendMessage("set_volume", UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
			my_gg_s.money = my_gg_s.money + 15;
			Destroy(this.gameObject);
		}
		float angle = Mathf.Atan2(my_gg_s.transform.position.z - this.transform.position.z, my_gg_s.transform.position.y - this.transform.position.y); 
		// Dividing by 25 rather than 30 makes coins close in faster; for example, 50 units away
		// gives a 2-unit step.
		float speed = Vector2.Distance(new Vector2(my_gg_s.transform.position.z,my_gg_s.transform.position.y), new Vector2(this.transform.position.z,this.transform.position.y)) / 25;
		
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
