/*
 * Runs the in-level HUD: it reads player state from the gg_s component each frame and draws the hp
 * and life numbers, the energy bar, the boss hp panel, the damage and flash overlays, the ready/go
 * intro and the death screen. Start finds scene objects by name and creates three number_drawer
 * copies, so it must run before Update. Update advances counters only once
 * pause_controller_s.was_loaded is 1, and OnGUI draws from the fields Update leaves behind. Once
 * my_gg_s.dead passes 100, a tap saves money to PlayerPrefs and loads "menu_mission".
 */
using UnityEngine;
using Meelan.Ad;

[System.Serializable]
public class gameplay_gui_s : MonoBehaviour
{
	public Texture2D energy_scale_front;
	public Texture2D energy_scale_mid;
	public Texture2D energy_scale_back;

	float energy_scale_x;
	float energy_scale_y;
	float energy_scale_width;
	float energy_scale_height;

	float energy_level;
	float energy_level_max;

	public Texture2D hp_image;

	public GameObject number_drawer;
	GameObject my_number_drawer;
	number_drawer_script my_number_drawer_script;

	GameObject my_number_drawer2;
	number_drawer_script my_number_drawer_script2;

	/// <summary>
	/// Screen.width and 20 are both ints, so the size is truncated before it becomes a float; a
	/// width of 1290 gives 64.
	/// </summary>
	float hp_image_width = (Screen.width/20);
	float hp_image_height = (Screen.width/20);
	int hp_image_x = 15;
	int hp_image_y = 15;

	gg_s my_gg_s;
	
	public Texture2D boss_hp_layer1;
	public Texture2D boss_hp_layer2;
	public Texture2D boss_hp_layer3;
	public int show_boss_hp = 1;
	float boss_hp_x;
	float boss_hp_y;
	float boss_hp_width;
	float boss_hp_height;
	public float boss_hp = 0;

	public int draw_gui = 1;

	button_superattack_s button_superattack_s;

	public Texture2D white_image;
	public Texture2D black_image;
	
	public Texture2D ready_image;
	public Texture2D go_image;

	/// <summary>
	/// Counts Update frames since loading finished and drives the whole intro timeline, with the
	/// ready phase before 65 and go from 65 on.
	/// </summary>
	int step;
	float black_alpha;
	float text_alpha;
	float text_scale;
	float black_image_width;
	float black_image_height;
	float black_image_y;
	float black_image_y2;
	float text_width;
	float text_height;
	float text_x;
	float text_y;
	float white_alpha;
	int i;

	public GameObject lines;

	public Texture2D blood_image;
	float pre_hp;
	float blood_alpha;

	public float flash;

	public Texture2D game_over_image;

	public GUIStyle font_base;
	public GUIStyle font_shadow;
	float money_calc;

	public Texture2D failed_image;
	float failed_width;
	float failed_height;
	float failed_x;
	float failed_y;
	float failed_alpha;
	float failed_scale;

	float scale_border_width;
	float scale_border_height;
	float scale_border_x;
	float scale_border_y;

	float sound_value;
	public GameObject sound_gg_damage;

	pause_controller_s pause_controller_s;
	
	GameObject my_superattack_count;
	number_drawer_script my_superattack_count_s;

	GameObject sound_intro;

	int tap;
	moga_s moga_s;

	void Start ()
	{		
		moga_s = GameObject.Find("moga").GetComponent("moga_s") as moga_s;

		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;

		my_number_drawer = Instantiate(number_drawer,transform.position,transform.rotation);
		my_number_drawer_script = my_number_drawer.GetComponent("number_drawer_script") as number_drawer_script;
		// Digits are laid out from the icon size; with a 64 px icon the characters are 108 px wide
		// and 87 px apart, and the second drawer uses half that height and width for the life
		// count.
		my_number_drawer_script.x = hp_image_x+hp_image_width;
		my_number_drawer_script.y = hp_image_y-hp_image_height/2.3f;
		my_number_drawer_script.char_space_w = (int)(hp_image_width*1.7f*0.8f);
		my_number_drawer_script.char_width = (int)(hp_image_width*1.7f);
		my_number_drawer_script.char_height = (int)(hp_image_height*1.7f);

		my_number_drawer2 = Instantiate(number_drawer,transform.position,transform.rotation);
		my_number_drawer_script2 = my_number_drawer2.GetComponent("number_drawer_script") as number_drawer_script;
		my_number_drawer_script2.x = hp_image_x+hp_image_width/6;
		my_number_drawer_script2.y = hp_image_y;
		my_number_drawer_script2.char_space_w = (int)(hp_image_width*1.7f*0.8f);
		my_number_drawer_script2.char_width = (int)(hp_image_width*1.7f/2);
		my_number_drawer_script2.char_height = (int)(hp_image_height*1.7f/2);

		energy_scale_width = Screen.width*0.3f;
		energy_scale_height = Screen.height*0.05f;
		energy_scale_x = Screen.width*0.04f;
		// The bar sits 1.5 bar heights above the bottom edge, and its length is later scaled
		// around this left point.
		energy_scale_y = Screen.height-energy_scale_height*1.5f;

		boss_hp_width = Screen.width*0.25f;
		boss_hp_height = Screen.height*0.1f;
		boss_hp_x = Screen.width-boss_hp_width;
		// The boss panel starts exactly one panel height above the screen, which is the hidden
		// position OnGUI checks for.
		boss_hp_y = -boss_hp_height;

		button_superattack_s = GameObject.Find("button_superattack").GetComponent("button_superattack_s") as button_superattack_s;

		black_alpha = 0.5f;
		black_image_width = Screen.width;
		black_image_height = Screen.height*0.4f;
		// The two intro bars start fully off screen, one below and one above, and slide in during
		// Update.
		black_image_y = Screen.height;
		black_image_y2 = -Screen.height*0.4f;
		text_scale = 1;
		text_alpha = 0;
		text_width = Screen.width/2;
		text_height = Screen.height*0.2f;
		text_x = Screen.width/2-text_width/2;
		text_y = Screen.height*0.42f;
		white_alpha = 0;

		// Holds gg scrolling nearly still until the intro switches it to 0.18 at step 65.
		my_gg_s.scroll = 0.01f;

		// Baseline for damage detection, where a drop in hp between frames triggers the blood
		// overlay.
		pre_hp = my_gg_s.hp;

		failed_width = Screen.width/2;
		failed_height = Screen.height/3.5f;
		failed_x = Screen.width/2-failed_width/2;
		failed_y = Screen.height*0.3f;
		failed_scale = 1;
		failed_alpha = 0;

		font_base.alignment = TextAnchor.MiddleCenter;
		font_shadow.alignment = TextAnchor.MiddleCenter;
		font_base.normal.textColor = new Color(1,1,1);
		font_shadow.normal.textColor = new Color(0,0,0);

		scale_border_width = Screen.width*0.14f;
		scale_border_height = Screen.height*0.2f;
		scale_border_x = Screen.width*0.132f;
		scale_border_y = energy_scale_y-scale_border_height/2.2f;

		// The volume is stored as a string preference and is passed to each spawned sound through
		// set_volume.
		sound_value = UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"));

		pause_controller_s = GameObject.Find("pause_controller").GetComponent("pause_controller_s") as pause_controller_s;
		sound_gg_damage = pause_controller_s.sound_gg_damage;

		// The superattack counter is placed later, at step 0 in Update, from button_superattack_s
		// position and width.
		my_superattack_count = Instantiate(number_drawer,transform.position,transform.rotation);
		my_superattack_count_s = my_superattack_count.GetComponent("number_drawer_script") as number_drawer_script;

		sound_intro = pause_controller_s.sound_intro;
	}
	
	void Update ()
	{
		
		// Nothing, the death handling included, advances until the pause controller reports the
		// level as loaded.
		if(pause_controller_s.was_loaded == 1)
		{
			// Runs once, on the first loaded frame, before step is incremented.
			if(step == 0)
			{
				GameObject sound_intro2 = Instantiate(sound_intro,new Vector3(0,0,0),Quaternion.Euler(0,0,0));
				sound_intro2.SendMessage("set_volume",sound_value);
	
				my_superattack_count_s.x = button_superattack_s.x+button_superattack_s.width;
				my_superattack_count_s.y = button_superattack_s.y;
				my_superattack_count_s.char_space_w = (int)(hp_image_width*1.7f*0.8f);
				my_superattack_count_s.char_width = (int)(hp_image_width*1.7f);
				my_superattack_count_s.char_height = (int)(hp_image_height*1.7f);
			}
			step++;

			if(draw_gui == 1)
			{
				// Bars move 10 px per frame and are clamped so they stop exactly in place; with a
				// 1080 px screen the lower bar needs 44 frames to travel 432 px.
				if(black_image_y > Screen.height*0.6f)
					black_image_y -= 10;
				if(black_image_y < Screen.height*0.6f)
					black_image_y = Screen.height*0.6f;

				if(black_image_y2 < 0)
					black_image_y2 += 10;
				if(black_image_y2 > 0)
					black_image_y2 = 0;

				// Ready fades in by 0.1 per frame, so it is opaque by step 10, and fades out over
				// steps 51 to 64 while it grows by 0.01 each frame to about 1.64.
				if(step < 50)
				if(text_alpha < 1)
					text_alpha += 0.1f;
				if(step > 50 && step < 65)
					text_alpha -= 0.1f;
				if(step < 65)
					text_scale += 0.01f;
				
				// Go starts here: the scale resets, scrolling speeds up and 100 lines objects are
				// spawned in a single frame.
				if(step == 65)
				{
					text_scale = 1;
					text_alpha = 0;

					my_gg_s.scroll = 0.18f;

					for(i=0;i<100;i++)
					{
						Instantiate(lines,transform.position,Quaternion.Euler(0,0,0));
					}
				}

				// A white flash and the go text fade in over steps 66 to 74; from step 81 the
				// flash and the bars fade out, and from step 96 the text does too.
				if(step > 65 && step < 75)
				{
					if(white_alpha < 0.8f)
						white_alpha += 0.1f;

					text_alpha += 0.1f;
				}
				if(step > 65 && step < 150)
					text_scale += 0.01f;
				if(step > 80)
				{
					white_alpha -= 0.05f;
					black_alpha -= 0.05f;
				}
				if(step > 95)
				{
					text_alpha -= 0.05f;
				}

				// Clamps hp so the displayed number never goes negative; Ceil shows 0.2 as 1.
				if(my_gg_s.hp < 0)
					my_gg_s.hp = 0;
				my_number_drawer_script.text = Mathf.Ceil(my_gg_s.hp).ToString();

				if(my_gg_s.life_level < 0)
					my_number_drawer_script2.text = "0";
				else
					my_number_drawer_script2.text = my_gg_s.life_level.ToString();

				if(my_gg_s.attack_level > 0)
					button_superattack_s.draw = 1;

				// Any drop in hp since the last frame sets the blood overlay to full, and the hit
				// sound plays only while invisibility is 0.
				if(pre_hp > my_gg_s.hp)
				{
					if(my_gg_s.invisibility == 0)
					{
						GameObject sound_gg_damage2 = Instantiate(sound_gg_damage,new Vector3(0,0,0),Quaternion.Euler(0,0,0));
						sound_gg_damage2.SendMessage("set_volume",sound_value);
					}

					blood_alpha = 1;				
				}
				pre_hp = my_gg_s.hp;
				
				// Above 30 hp the overlay fades faster with more hp, so 100 hp removes 0.1 per
				// frame and clears it in about 10 frames; at 30 or below it holds a fixed tint of
				// 0.6, 0.8 or 1.
				if(my_gg_s.hp > 30)
				{
					if(blood_alpha > 0)
						blood_alpha -= my_gg_s.hp/1000;
				}
				else
				{
					if(my_gg_s.hp <= 30)	blood_alpha = 0.6f;
					if(my_gg_s.hp < 20)	blood_alpha = 0.8f;
					if(my_gg_s.hp < 10)	blood_alpha = 1;
				}

				// flash is public and set from outside, and it fades by 0.02 per frame, so a value
				// of 1 lasts 50 frames.
				if(flash > 0)
					flash-=0.02f;

				if(my_gg_s.attack_level > 0)
					my_superattack_count_s.text = my_gg_s.attack_level.ToString();
				else
					my_superattack_count_s.text = string.Empty;
			}
			else
			{
				my_number_drawer_script.text = string.Empty;
				my_number_drawer_script2.text = string.Empty;
				my_superattack_count_s.text = string.Empty;
				button_superattack_s.draw = 0;
			}
			
			energy_level = my_gg_s.energy;
			energy_level_max = my_gg_s.energy_level;

			if(boss_hp < 0)
				boss_hp = 0;
			// The boss panel slides 0.5 px per frame toward on-screen or hidden according to
			// show_boss_hp.
			if(show_boss_hp == 1 && boss_hp_y < 0)	boss_hp_y += 0.5f;
			if(show_boss_hp == 0 && boss_hp_y > -boss_hp_height)	boss_hp_y -= 0.5f;

			if(my_gg_s.dead > 0)	draw_gui = 0;

			// Actions that need to happen once at the moment of death: the earned money is the
			// current money minus the value last saved, then comes screen shake and the pause
			// button is removed.
			if(my_gg_s.dead == 1)
			{
				money_calc = my_gg_s.money-float.Parse(PlayerPrefs.GetString("money"));

				my_gg_s.quake = 7;

				if(my_gg_s.dead == 1)
				{
					GameObject pause_button = GameObject.Find("pause_button");
					Destroy(pause_button);
				}
			}

			if(my_gg_s.dead > 0)
			{
				if(my_gg_s.dead > 50)
				{
					// The scale eases toward 1.4 by a twentieth of the remaining gap each frame,
					// so it goes 1 to 1.02 to about 1.039, while the alpha rises by 0.01 per
					// frame.
					failed_scale = failed_scale+((1.4f-failed_scale)/20);
					failed_alpha += 0.01f;
				}
				if(my_gg_s.dead > 100)
				{
					
					// Any of the four moga_s buttons, a touch, or a left click in the Windows
					// editor counts as a tap.
					if(moga_s.button_value_a == 1 || moga_s.button_value_b == 1 || 
						moga_s.button_value_x == 1 || moga_s.button_value_y == 1)	tap = 1;
					
					if(Application.platform == RuntimePlatform.WindowsEditor && Input.GetMouseButtonDown(0))	tap = 1;
					
					if(Input.touchCount > 0)
					{
						tap = 1;
					}
					
					if(tap == 1)
					{
						// Saves the new money total and an "ad" flag, then requests an
						// interstitial before switching to the mission menu.
						PlayerPrefs.SetString("ad","1");
						PlayerPrefs.SetString("money",my_gg_s.money.ToString());

                        AdmobAd.Instance().LoadInterstitialAd(false);
                        Application.LoadLevel("menu_mission");
					}
				}
			
				// After death the scroll speed winds down by 0.01 per frame toward its idle value.
				if(my_gg_s.scroll > 0.01f)
					my_gg_s.scroll = my_gg_s.scroll-0.01f;
			}
		}
	}
	/// <summary>
	/// pause and play toggle enabled, which stops or resumes Unity's Update and OnGUI calls for
	/// this component.
	/// </summary>
	public virtual void  pause ()
	{
		this.enabled = false;
	}
	
	public virtual void  play ()
	{
		this.enabled = true;
	}

	void OnGUI()
	{
		if(draw_gui == 1)
		{
			if(flash > 0)
			{	
				GUI.color = new Color(1,1,1,flash);
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),white_image);
				GUI.color = new Color(1,1,1,1);
			}

			if(blood_alpha > 0)
			{	
				GUI.color = new Color(1,1,1,blood_alpha);
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blood_image);
				GUI.color = new Color(1,1,1,1);
			}

			// The intro overlay is drawn only for the first 200 steps, and its scale is applied to
			// everything drawn after it until the matrix is reset.
			if(step < 200)
			{
				GUI.color = new Color(1,1,1,black_alpha);
				GUI.DrawTexture(new Rect(0,black_image_y,black_image_width,black_image_height),black_image);
				GUI.DrawTexture(new Rect(0,black_image_y2,black_image_width,black_image_height),black_image);
			
				GUIUtility.ScaleAroundPivot(new Vector2(text_scale,text_scale),
					new Vector2(Screen.width/2,Screen.height/2));
				GUI.color = new Color(1,1,1,text_alpha);
				
				if(step < 65)
					GUI.DrawTexture(new Rect(text_x,text_y,text_width,text_height),ready_image);
				else
				{
					GUI.color = new Color(1,1,1,white_alpha);
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),white_image);
					GUI.color = new Color(1,1,1,text_alpha);
					GUI.DrawTexture(new Rect(text_x,text_y,text_width,text_height),go_image);
				}
			}

			// Clears the intro scale so the HUD below is drawn at normal size.
			GUI.matrix = Matrix4x4.identity;
			GUI.color = new Color(1,1,1,1);
			GUI.DrawTexture(new Rect(hp_image_x,hp_image_y,hp_image_width,hp_image_height),hp_image);

			// energy_level_max is a fraction of the full bar width. The scale is skipped at 0,
			// which leaves the back drawn at full width instead of at zero width.
			if(energy_level_max != 0)
				GUIUtility.ScaleAroundPivot(new Vector2(energy_level_max,1),
					new Vector2(energy_scale_x,energy_scale_y));
			GUI.DrawTexture(new Rect(energy_scale_x,energy_scale_y,energy_scale_width,energy_scale_height),energy_scale_back);
			GUI.matrix = Matrix4x4.identity;
            
            // The front scales by energy_level from the same pivot, so at 0.5 it covers half the
            // bar length.
            if (energy_level > 0)
            {
                GUIUtility.ScaleAroundPivot(new Vector2(energy_level, 1),
                    new Vector2(energy_scale_x, energy_scale_y));
                GUI.DrawTexture(new Rect(energy_scale_x, energy_scale_y, energy_scale_width, energy_scale_height), energy_scale_front);
            }
            GUI.matrix = Matrix4x4.identity;

			// The end cap follows the scaled bar end: it sits at x plus width times max, shifted
			// back by a little over half its own width.
			GUI.DrawTexture(new Rect(energy_scale_x+energy_scale_width*energy_level_max-scale_border_width/1.8f,
				scale_border_y,scale_border_width,scale_border_height),energy_scale_mid);
			// The negative width lays this cap out leftward from scale_border_x, as the mirrored
			// left end of the bar.
			GUI.DrawTexture(new Rect(scale_border_x,scale_border_y,-scale_border_width,scale_border_height),energy_scale_mid);

			if(boss_hp_y > -boss_hp_height)
			{
				GUI.DrawTexture(new Rect(boss_hp_x,boss_hp_y,boss_hp_width,boss_hp_height),boss_hp_layer1);
				// Layer 2 shrinks from its top-left corner as boss_hp rises toward 1, and the
				// 0.0001 keeps the x scale above zero at boss_hp 1.
				GUIUtility.ScaleAroundPivot(new Vector2(1-boss_hp+0.0001f,1),
					new Vector2(boss_hp_x,boss_hp_y));
				GUI.DrawTexture(new Rect(boss_hp_x,boss_hp_y,boss_hp_width,boss_hp_height),boss_hp_layer2);
				GUI.matrix = Matrix4x4.identity;
				GUI.DrawTexture(new Rect(boss_hp_x,boss_hp_y,boss_hp_width,boss_hp_height),boss_hp_layer3);
			}
		}

		// The game over image is drawn even when draw_gui is 0, for as long as dead is above 0.
		if(my_gg_s.dead > 0)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),game_over_image);		
		}

		if(my_gg_s.dead > 50)
		{
			GUI.color = new Color(1,1,1,failed_alpha);
			
			// The failed image grows around its own centre using the eased scale from Update.
			GUIUtility.ScaleAroundPivot(new Vector2(failed_scale,failed_scale),
				new Vector2(failed_x+failed_width/2,failed_y+failed_height/2));
			GUI.DrawTexture(new Rect(failed_x,failed_y,failed_width,failed_height),failed_image);
			GUI.matrix = Matrix4x4.identity;
			
			GUI.color = new Color(1,1,1,1);
		}


		if(my_gg_s.dead > 100)
		{

			// The black copy is drawn first, and the white text goes 3 px to its left, so the
			// black one shows as a shadow.
			GUI.Label(new Rect(0,Screen.height*0.6f,Screen.width,Screen.height*0.4f)
				,("Earned: "+money_calc.ToString()+"$"+"\n"+ " Tap To Continue"),font_shadow);
			GUI.Label(new Rect(-3,Screen.height*0.6f,Screen.width,Screen.height*0.4f)
				,("Earned: "+money_calc.ToString()+"$"+"\n"+ " Tap To Continue"),font_base);
		}
	}	
}
