/*
 * Runs the level-complete results screen as a frame-counted timeline. Start reads enemy counts,
 * damage and money from the player's gg_s, hides the gameplay GUI, removes the pause button and
 * tells the pause controller the level is done. Update advances three counters in turn: step2
 * waits 130 frames, step pops in the panel and labels while accuracy, damage and money tick up,
 * and star_step, which moves only after those have finished, awards stars and finally accepts a
 * tap. OnGUI draws each element from the same counters and scales, and the tap saves progress to
 * PlayerPrefs and loads the next scene.
 */
using Meelan.Ad;
using UnityEngine;

[System.Serializable]
public class stat_gui_s : MonoBehaviour {
	
	
	public Texture2D back;
	public Texture2D tap_to_cont;
	public Texture2D star;
	public Texture2D star_locked;
	public Texture2D completed;
	
	/// <summary>
	/// Every scale starts at 1.6 in the constructor and is eased each frame by a fifth of its
	/// distance to the target, e.g. 1.6, 1.48, 1.384 toward 1, so elements shrink into place.
	/// </summary>
	private float accuracy_scale;
	private float damage_scale;
	private float money_scale;
	private float back_scale;
	private float tap_to_cont_scale;
	private float star_scale;
	private float star_scale2;
	private float star_scale3;
	private float completed_scale;
	
	private float back_width;
	private float back_height;
	private float back_x;
	private float back_y;
	
	private float star_width;
	private float star_height;
	private float star_x;
	private float star_y;
	
	private float tap_to_cont_width;
	private float tap_to_cont_height;
	private float tap_to_cont_x;
	private float tap_to_cont_y;
	
	private float completed_width;
	private float completed_height;
	private float completed_x;
	private float completed_y;
	
	/// <summary>
	/// step counts frames after the 130-frame delay and gates the completed banner (30) and the
	/// accuracy (50), damage (60) and money (70) labels.
	/// </summary>
	private int step;
	
	public GUIStyle font1_base;
	public GUIStyle font1_shadow;
	
	public float damage;
	public float accuracy;
	
	public float money_on_start;
	public float money_on_finish;
	
	public float show_accuracy;
	public float show_damage;
	
	/// <summary>
	/// star_step grows by one per frame only while the shown money equals the final amount, so the
	/// star sequence waits for every counter to finish.
	/// </summary>
	private int star_step;
	
	public stat_gui_s()
	{
		accuracy_scale = 1.6f;
		damage_scale = 1.6f;
		money_scale = 1.6f;
		back_scale = 1.6f;
		tap_to_cont_scale = 1.6f;
		star_scale = 1.6f;
		star_scale2 = 1.6f;
		star_scale3 = 1.6f;
		completed_scale = 1.6f;
		
		money_on_start = 1000;
		money_on_finish = 2300;
	}
	
	private gameplay_gui_s gui;
	private gg_s my_gg_s;
	
	public float next_level;
	
	int i;
	public GameObject flare;
	gui_flare_s flare_s;
	
	int star_count;
	
	
	public GameObject sound1;
	public GameObject sound2;
	public GameObject sound3;
	public GameObject sound_star1;
	public GameObject sound_star2;
	public GameObject sound_star3;
	public GameObject sound_money_end;
	
	private int step2;
	
	/// <summary>
	/// sound_rel throttles the tick sound to every third counter step.
	/// </summary>
	private int sound_rel;
	
	int one_money_end;
	
	moga_s moga_s;
	
	int tap;
	
	float touch_y;
	
	
	void Start ()
	{
		
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter);
		
		my_gg_s = GameObject.Find ("gg").GetComponent("gg_s") as gg_s;
		moga_s = GameObject.Find ("moga").GetComponent("moga_s") as moga_s;
		back_width = (Screen.width) * 0.9f;
		back_height = Screen.height;
		back_x = (Screen.width) / 2 - back_width / 2;
		back_y = 0;
		completed_width = (Screen.width) / 2.3f;
		completed_height = Screen.height / 8;
		completed_x = Screen.width / 2 - completed_width / 2;
		completed_y = Screen.height * 0.1f;
		star_width = Screen.width * 0.13f;
		star_height = Screen.height * 0.22f;
		star_x = Screen.width * 0.32f;
		star_y = Screen.height * 0.7f;
		
		gui = GameObject.Find ("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
		gui.draw_gui = 0;
		
		tap_to_cont_width = Screen.width * 0.3f;
		tap_to_cont_height = Screen.height * 0.07f;
		tap_to_cont_x = Screen.width * 0.3f;
		tap_to_cont_y = Screen.height * 0.9f;
		
		// The money label counts from the saved total up to the player's current money, e.g. 1000
		// to 2300 in steps of 10 takes 130 frames.
		money_on_start = (float.Parse(PlayerPrefs.GetString("money")));
		money_on_finish = my_gg_s.money;
		
		// With no enemies created, accuracy keeps its default 0 and the division is skipped.
		if (my_gg_s.enemy_created != 0)
			accuracy = Mathf.Ceil(100 / ((my_gg_s.enemy_created) / (my_gg_s.enemy_created - my_gg_s.enemy_miss)));
		
		damage = my_gg_s.damage;
		
		Destroy(GameObject.Find ("pause_button"));
		GameObject.Find ("pause_controller").SendMessage("level_completed");
		
		my_gg_s.energy = -1;
		my_gg_s.invisibility = 10000;
		
	}
	
	void Update ()
	{
		
		// sound1 fires once, on the frame the delay ends, before step starts moving.
		if (step2 == 130)
			((GameObject)Instantiate (sound1, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
		
		
		step2++;
		if (step2 > 130)
		{
			
			step++;
			// The background always eases in first; each later element starts easing only after
			// its step threshold, on the frame after its sound2 cue.
			back_scale += (1 - back_scale) / 5;
			
			if (step == 30)
				((GameObject)Instantiate (sound2, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
			
			if (step > 30)
				completed_scale += (1 - completed_scale) / 5;
				
			if (step == 50)
				((GameObject)Instantiate (sound2, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
			
			if (step > 50)
				accuracy_scale += (1 - accuracy_scale) / 5;
				
			if (step == 60)
				((GameObject)Instantiate (sound2, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
			
			if (step > 60)
				damage_scale += (1 - damage_scale) / 5;
				
			if (step == 70)
				((GameObject)Instantiate (sound2, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
			
			if (step > 70)
				money_scale += (1 - money_scale) / 5;
				
			// From step 86 the counters tick one unit per frame in order: accuracy first, damage
			// only once accuracy is reached, then money once both match.
			if (step > 85)
			{
				if (show_accuracy < accuracy) {
					show_accuracy += 1;
					
					sound_rel++;
					if (sound_rel > 2) {
						sound_rel = 0;
						((GameObject)Instantiate (sound3, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (my_gg_s.sound_value));
					}
					
				}
				
				// accuracy comes from Mathf.Ceil, so it is a whole number, and show_accuracy,
				// adding 1 from its default 0, meets it exactly.
				if (show_accuracy == accuracy) {
					if (show_damage < damage) {
						show_damage += 1;
						
						sound_rel++;
						if (sound_rel > 2) {
							sound_rel = 0;
							((GameObject)Instantiate (sound3, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (my_gg_s.sound_value));
						}
						
					}
				}
				
				// Damage may be fractional, so both sides are rounded up: with damage 12.5,
				// show_damage stops at 13, and Ceil(13) equals Ceil(12.5).
				if (Mathf.Ceil(show_damage) == Mathf.Ceil(damage) && Mathf.Ceil(show_accuracy) == Mathf.Ceil(accuracy)) {
					
					if (money_on_start < money_on_finish) {
						money_on_start += 10;
						
						
						sound_rel++;
						if (sound_rel > 2) {
							sound_rel = 0;
							((GameObject)Instantiate (sound3, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (my_gg_s.sound_value));
						}
						
					}
					
					// The clamp absorbs the overshoot of the 10-unit steps, e.g. 2295 + 10 becomes
					// 2300, so the equality below can hold and star_step can start.
					if (money_on_start > money_on_finish) {
						money_on_start = money_on_finish;
					}
					
					if (money_on_start == money_on_finish) {
						
						// one_money_end makes the completion sound play only once, although this
						// branch runs on every later frame.
						if (one_money_end == 0) {
							one_money_end = 1;
							((GameObject)Instantiate (sound_money_end, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
						}
						
						star_step++;
					}
					
				}
			}
			
			// Star one is always awarded after 30 frames, and star_count ends as the highest star
			// earned. The three-star condition implies the two-star one, since accuracy over 90 is
			// over 60 and damage under 21 is under 50.
			if (star_step > 30) {
				
				if (star_step == 36)
					((GameObject)Instantiate (sound_star1, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (my_gg_s.sound_value));
				
				// Stars ease toward 0.7, e.g. 1.6 to 1.42 on the first frame, which matches the
				// locked stars' back_scale - 0.3 in OnGUI.
				star_scale += (0.7f - star_scale) / 5;
				star_count = 1;
			}
			
			if (accuracy > 60 && damage < 50) {
				if (star_step > 50) {
					
					if (star_step == 56)
						((GameObject)Instantiate (sound_star2, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (my_gg_s.sound_value));
					
					star_scale2 += (0.7f - star_scale2) / 5;
					star_count = 2;
				}
			}
			
			if (accuracy > 90 && damage < 21) {
				if (star_step > 70) {
					
					if (star_step == 76)
						((GameObject)Instantiate (sound_star3, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (my_gg_s.sound_value));
					
					star_scale3 += (0.7f - star_scale3) / 5;
					star_count = 3;
				}
			}
			
			
			
			if (star_step > 80) {
				
				tap_to_cont_scale += (1 - tap_to_cont_scale) / 5;
			}
			
			// Input is read only after star_step 90; tap stays 1 once set, so the save and the
			// scene load follow on the same frame.
			if (star_step > 90) {
				
				if (moga_s.button_value_a == 1 || moga_s.button_value_b == 1 || moga_s.button_value_x == 1 || moga_s.button_value_y == 1)
					tap = 1;
					
				if (Application.platform == RuntimePlatform.WindowsEditor) {
					if (Input.GetMouseButtonDown(0)) {
						// mousePosition.y counts from the bottom, so this accepts clicks in the
						// lower 60% of the screen; the touch check below, flipped to top-based y,
						// accepts the lower 70%.
						if (Input.mousePosition.y < Screen.height * 0.6f) {
							tap = 1;
						}
					}
				}
				
				for (i = 0; i < Input.touchCount; i++) {
					touch_y = Screen.height - Input.GetTouch(i).position.y;
					
					if (touch_y > Screen.height * 0.3f) {
						tap = 1;
					}
				
				}
				
				if (tap == 1) {
					
					AdmobAd.Instance().HideBannerAd();
					
					float level_clear = (float.Parse(PlayerPrefs.GetString("level_clear")));
					
					// last_completed always takes next_level, while level_clear only rises, so
					// replaying an earlier level never lowers progress.
					PlayerPrefs.SetString("last_completed", next_level.ToString());
					
					if (next_level > level_clear)
						PlayerPrefs.SetString("level_clear", next_level.ToString());
						
					PlayerPrefs.SetString("weapon_level", my_gg_s.weapon_level.ToString());
					PlayerPrefs.SetString("power_level", my_gg_s.power_level.ToString());
					PlayerPrefs.SetString("energy_level", my_gg_s.energy_level.ToString(System.Globalization.CultureInfo.InvariantCulture));
					PlayerPrefs.SetString("attack_level", my_gg_s.attack_level.ToString());
					PlayerPrefs.SetString("life_level", my_gg_s.life_level.ToString());
					PlayerPrefs.SetString("money", my_gg_s.money.ToString());
					// Stars are stored under the index before next_level, e.g. next_level 6 writes
					// star_level5.
					PlayerPrefs.SetString("star_level" + (next_level - 1).ToString(), star_count.ToString());
					
					// Levels 8, 14 and 20 go to the rating scene; levels 5, 10 and 15 set the ad
					// flag to "1", which keeps mission_border_s from loading its banner while it
					// stays "1", and preload an interstitial before the mission menu.
					if (Application.loadedLevelName == "level8" || Application.loadedLevelName == "level14" || Application.loadedLevelName == "level20")
						Application.LoadLevel("rateme_scene");
					else {
						
						if (Application.loadedLevelName == "level5" || Application.loadedLevelName == "level10" || Application.loadedLevelName == "level15") {
							PlayerPrefs.SetString("ad", "1");
							AdmobAd.Instance().LoadInterstitialAd(false);
						}
							
						Application.LoadLevel("menu_mission");
					}
					
				}
				
			}
			
			
			
			// Each burst spawns 20 flare objects at one star's position, a few frames after that
			// star's sound, and only for stars the conditions award.
			if (star_step == 40) {
				for (i = 0; i < 20; i++) {
					flare_s = ((GameObject)Instantiate (flare, this.transform.position, this.transform.rotation)).GetComponent("gui_flare_s") as gui_flare_s;
					flare_s.x = star_x + star_width / 4;
					flare_s.y = star_y + star_height / 4;
				}
			}
			
			if (star_step == 60) {
				
				if (accuracy > 60 && damage < 50) {
				
					for (i = 0; i < 20; i++) {
						flare_s = ((GameObject)Instantiate (flare, this.transform.position, this.transform.rotation)).GetComponent("gui_flare_s") as gui_flare_s;
						flare_s.x = star_x + star_width * 1.1f;
						flare_s.y = star_y + star_height / 4;
					}
				
				}
			}
			
			if (star_step == 80) {
				if (accuracy > 90 && damage < 21) {
				
					for (i = 0; i < 20; i++) {
						flare_s = ((GameObject)Instantiate (flare, this.transform.position, this.transform.rotation)).GetComponent("gui_flare_s") as gui_flare_s;
						flare_s.x = star_x + star_width * 2;
						flare_s.y = star_y + star_height / 4;
					}
				}
			}
		}
	}
	
	public void pause ()
	{
		enabled = false;
	}
	public void play ()
	{
		enabled = true;
	}
	
	void OnGUI ()
	{
		// Nothing is drawn during the 130-frame delay.
		if (step2 > 130)
		{
			
			GUI.depth = 1;
			
			GUIUtility.ScaleAroundPivot (new Vector2 (back_scale, back_scale), new Vector2 (back_x + back_width / 2, back_y + back_height / 2));
			
			GUI.DrawTexture(new Rect (back_x, back_y, back_width, back_height), back);
			
			// Resetting GUI.matrix after each scaled draw keeps one element's scaling from
			// compounding into the next.
			GUI.matrix = Matrix4x4.identity;
			
			// Locked stars share back_scale - 0.3, which settles at 0.7, the same size earned
			// stars ease to, so earned stars cover them.
			GUIUtility.ScaleAroundPivot (new Vector2 (back_scale - 0.3f, back_scale - 0.3f), new Vector2 (star_x + star_width, star_y + star_height / 2));
			
			GUI.DrawTexture(new Rect (star_x, star_y, star_width, star_height), star_locked);
			
			GUI.matrix = Matrix4x4.identity;
			
			GUIUtility.ScaleAroundPivot (new Vector2 (back_scale - 0.3f, back_scale - 0.3f), new Vector2 (star_x + star_width / 2  + star_width, star_y + star_height / 2));
			
			GUI.DrawTexture(new Rect (star_x + star_width, star_y, star_width, star_height), star_locked);
			
			GUI.matrix = Matrix4x4.identity;
			
			GUIUtility.ScaleAroundPivot (new Vector2 (back_scale - 0.3f, back_scale - 0.3f), new Vector2 (star_x + star_width * 2, star_y + star_height / 2));
			
			GUI.DrawTexture(new Rect (star_x + star_width * 2, star_y, star_width, star_height), star_locked);
			
			GUI.matrix = Matrix4x4.identity;
			
			if (step > 30) {
				
				GUIUtility.ScaleAroundPivot (new Vector2 (completed_scale, completed_scale), new Vector2 (completed_x + completed_width / 2, completed_y + completed_height / 2));
			
				GUI.DrawTexture(new Rect (completed_x, completed_y, completed_width, completed_height), completed);
			
				GUI.matrix = Matrix4x4.identity;
			}
			
			if (step > 50) {		
			
				// The pivot lies far below the screen, so a label slides in from above as its
				// scale eases to 1: at scale 1.6 the label placed at 0.3 screen heights sits at 3
				// - 1.6 × 2.7 = -1.32 screen heights.
				GUIUtility.ScaleAroundPivot (new Vector2 (accuracy_scale, accuracy_scale), new Vector2 (Screen.width / 2, Screen.height * 3));	
				
				// The shadow label is drawn first, 3 pixels to the right, so the base text lands
				// on top of it.
				GUI.Label(new Rect (3, (Screen.height * 0.3f), Screen.width,  Screen.height), "Kills: " + show_accuracy.ToString() + " %", font1_shadow);
				GUI.Label(new Rect (0, (Screen.height * 0.3f), Screen.width,  Screen.height), "Kills: " + show_accuracy.ToString() + " %", font1_base);
				
				GUI.matrix = Matrix4x4.identity;
				
			}
			
			if (step > 60) {		
			
				GUIUtility.ScaleAroundPivot (new Vector2 (damage_scale, damage_scale), new Vector2 (Screen.width / 2, Screen.height * 3));
				
				GUI.Label(new Rect (3, (Screen.height * 0.45f), Screen.width,  Screen.height), "Damage: " + show_damage.ToString() + " HP", font1_shadow);
				GUI.Label(new Rect (0, (Screen.height * 0.45f), Screen.width,  Screen.height), "Damage: " + show_damage.ToString() + " HP", font1_base);
				
				GUI.matrix = Matrix4x4.identity;
				
			}
			
			if (step > 70) {		
			
				GUIUtility.ScaleAroundPivot (new Vector2 (money_scale, money_scale), new Vector2 (Screen.width / 2, Screen.height * 3));
				
				GUI.Label(new Rect (3, (Screen.height * 0.6f), Screen.width,  Screen.height), "Money: " + money_on_start.ToString() + " $", font1_shadow);
				GUI.Label(new Rect (0, (Screen.height * 0.6f), Screen.width,  Screen.height), "Money: " + money_on_start.ToString() + " $", font1_base);
				
				GUI.matrix = Matrix4x4.identity;
				
			}
			
			GUI.depth = 2;
			
			
			if (star_step > 30) {
			
				GUIUtility.ScaleAroundPivot (new Vector2 (star_scale, star_scale), new Vector2 (star_x + star_width, star_y + star_height / 2));
			
				GUI.DrawTexture(new Rect (star_x, star_y, star_width, star_height), star);
			
				GUI.matrix = Matrix4x4.identity;
			}
			
			if (accuracy > 60 && damage < 50) {
				if (star_step > 50) {
			
					GUIUtility.ScaleAroundPivot (new Vector2 (star_scale2, star_scale2), new Vector2 (star_x + star_width / 2 + star_width, star_y + star_height / 2));
			
					GUI.DrawTexture(new Rect (star_x + star_width, star_y, star_width, star_height), star);
			
					GUI.matrix = Matrix4x4.identity;
				}
			}
			
			if (accuracy > 90 && damage < 21) {
				if (star_step > 70) {
			
					GUIUtility.ScaleAroundPivot (new Vector2 (star_scale3, star_scale3), new Vector2 (star_x + star_width * 2, star_y + star_height / 2));
			
					GUI.DrawTexture(new Rect (star_x + star_width * 2, star_y, star_width, star_height), star);
			
					GUI.matrix = Matrix4x4.identity;
				}
			}
			
			if (star_step > 80) {
				
				GUIUtility.ScaleAroundPivot (new Vector2 (tap_to_cont_scale, tap_to_cont_scale), new Vector2 (tap_to_cont_x + tap_to_cont_width / 2, tap_to_cont_y + tap_to_cont_height / 2));
				
				GUI.DrawTexture(new Rect (Screen.width * 0.3120003f, Screen.height * 0.8679959f, Screen.width * 0.3840004f, Screen.height * 0.12f), tap_to_cont);
			
				GUI.matrix = Matrix4x4.identity;
				
			}
			
			
		}
	}
}
