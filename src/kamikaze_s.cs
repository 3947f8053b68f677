/*
 * Flashes the GUI at Start, then spawns a blur copy every second frame and plays a repeating sound
 * every 80 frames. Destroying it plays an end sound.
 */
using UnityEngine;

[System.Serializable]
public class kamikaze_s : MonoBehaviour{
	public GameObject blur;
	private int blur_rel;
	private gameplay_gui_s gui;
	private int step;
	
	public GameObject sound_kamikaze;
	private float sound_value;
	private int sound_rel; 
	public GameObject kamikaze_end;
	
	public kamikaze_s(){
		// Starting at 75 makes the first sound play 5 frames in, then every 80 frames after that.
		sound_rel = 75; 
	}
	public void Start(){
		gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
		gui.flash = 1;
		// The volume is 0.8 of the saved setting, and OnDestroy reuses it.
		sound_value = UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")) * 0.8f;
	}
	public void Update(){
		sound_rel++;
		if(sound_rel == 80){
			sound_rel = 0;
			(Instantiate(sound_kamikaze, this.transform.position, Quaternion.Euler(0, 0, 0))as GameObject).SendMessage("set_volume", sound_value);
		}
		blur_rel++;
		if(blur_rel > 1){
			blur_rel = 0;
			Instantiate(blur, this.transform.position, this.transform.rotation);
		}
	}
	public void pause(){this.enabled = false;}
	public void OnDestroy(){
		(Instantiate(kamikaze_end, this.transform.position, Quaternion.Euler(0, 0, 0))as GameObject).SendMessage("set_volume", sound_value);
	}
	public void play(){this.enabled = true;}
}
