/*
 * Draws a super attack button in the lower-left of the screen and fires a super attack when it is
 * touched, clicked on Windows, or when any of four controller buttons reads 1. Update hit-tests
 * input, sets the press scale and decides visibility from the player's attack_level and the GUI's
 * draw_gui flag. OnGUI draws a rotating, fading effect behind the scaled button, and press spends
 * one attack_level.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class button_superattack_s : MonoBehaviour
{
	public Texture2D button_image;
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
	float scale = 1;
	float test_x;
	float test_y;
	float test_width;
	float test_height;
	public int draw;
	gg_s my_gg_s;
	public GameObject superattack;
	gameplay_gui_s gui;
	public Texture2D ef;
	float ef_width;
	float ef_height;
	float ef_x;
	float ef_y;
	float pre_attack;
	float alpha;
	float angle;
	float sound_value;
	public GameObject sound_superattack;
	pause_controller_s pause_controller_s;
	moga_s moga_s;
	
	public virtual void  Start()
	{
		// Layout is a fraction of the screen, e.g. on 1920x1080 the button sits at about (34.6,
		// 766.8) and is about 241.9 by 151.2.
		x = Screen.width * 0.018f;
		y = Screen.height * 0.709998f;
		width = Screen.width * 0.1259999f;
		height = Screen.height * 0.14f;
		ef_width = width * 2;
		ef_height = height * 2;
		// The effect is twice the button's size and centered on it, so ef_x works out to x -
		// width/2.
		ef_x = x + (width / 2) - (ef_width / 2);
		ef_y = y + (height / 2) - (ef_height / 2);
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		
		// The mask was just set equal to the button, so these branches do nothing here; a mask 20
		// wider would shift mask_x left by 10 to stay centered.
		if (mask_width != width)
		{
			float mask_difference_x = (mask_width - width);
			mask_x = (mask_x - (mask_difference_x / 2));
		}
		
		
		if (mask_height != height)
		{
			float mask_difference_y = (mask_height - height);
			mask_y = (mask_y - (mask_difference_y / 2));
		}
		my_gg_s = (GameObject.Find("gg").GetComponent("gg_s") as gg_s);
		gui = (GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s);
		sound_value = UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"));
		this.pause_controller_s = (GameObject.Find("pause_controller").GetComponent("pause_controller_s") as pause_controller_s);
		sound_superattack = this.pause_controller_s.sound_superattack;
		this.moga_s = (GameObject.Find("moga").GetComponent("moga_s") as moga_s);
	}
	
	public virtual void  Update()
	{
		float mouse_x = Input.mousePosition.x;
		// Input y counts from the bottom but GUI y counts from the top, so it is flipped.
		float mouse_y = Screen.height - Input.mousePosition.y;
		int i;
		for (i = 0; i < Input.touchCount; i++)
		{
			
			touch_x = Input.GetTouch(i).position.x;
			touch_y = Screen.height - Input.GetTouch(i).position.y;
			
			// Strict comparisons, so a touch exactly on an edge misses.
			if (!(touch_x <= mask_x) && !(touch_x >= (mask_x + mask_width)) && !(touch_y <= mask_y) && !(touch_y >= (mask_y + mask_height)))
			{
				scale = 1.1f;
				if (Input.GetTouch(i).phase == TouchPhase.Began)
					press();
			}
		}
		// Scale resets only when no finger is down; a touch outside the button leaves the last
		// scale.
		if (Input.touchCount == 0)
		{
			scale = 1;
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (!(mouse_y <= y) && !(mouse_y >= (y + height)) && !(mouse_x <= x) && !(mouse_x >= (x + width)))
			{
				scale = 1.05f;
				if (Input.GetMouseButton(0))
					scale = 1.1f;
				if (Input.GetMouseButtonDown(0))
					press();
			}
			else
			{
				scale = 1;
			}
		}
		if (my_gg_s.attack_level == 0)
		{
			draw = 0;
		}
		else
		{
			// The effect flashes to full opacity whenever attack_level has risen since the last
			// frame.
			if (!(pre_attack >= my_gg_s.attack_level))
			{
				alpha = 1;
			}
			angle = angle + 1;
			pre_attack = my_gg_s.attack_level;
			draw = 1;
		}
		if (gui.draw_gui == 0)
		{
			draw = 0;
		}
		if (!(alpha <= 0))
		{
			// Fades 0.001 per frame, so a full flash lasts about 1000 frames.
			alpha = alpha - 0.001f;
		}
		if (GameObject.Find("stat_gui(Clone)") == null)
			if (this.moga_s.button_value_a == 1 || this.moga_s.button_value_b == 1 || this.moga_s.button_value_x == 1 || this.moga_s.button_value_y == 1)
		{
			this.moga_s.button_value_a = 0;
			this.moga_s.button_value_b = 0;
			this.moga_s.button_value_x = 0;
			this.moga_s.button_value_y = 0;
			press();
		}
	}
	
	public virtual void  OnGUI()
	{
		if (draw == 1)
		{
			if (!(alpha <= 0))
			{
				GUI.color = new Color(1, 1, 1, alpha);
				GUIUtility.RotateAroundPivot(angle, new Vector2(ef_x + (ef_width / 2), ef_y + (ef_height / 2)));
				GUI.DrawTexture(new Rect(ef_x, ef_y, ef_width, ef_height), ef);
				// Resets the rotation so it does not carry over to the button drawn next.
				GUI.matrix = Matrix4x4.identity;
				GUI.color = new Color(1, 1, 1, 1);
			}
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + (width / 2), y + (height / 2)));
			GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		}
	}
	public virtual void  press()
	{
		// Fires only after loading, while the button is shown, with charges left and the player
		// alive.
		if (this.pause_controller_s.was_loaded == 1 && draw == 1 && !(my_gg_s.attack_level <= 0) && my_gg_s.dead == 0)
		{
			my_gg_s.attack_level = my_gg_s.attack_level - 1;
			UnityEngine.Object.Instantiate(superattack, my_gg_s.transform.position, Quaternion.Euler(0, 0, 0));
			(Instantiate(sound_superattack, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", sound_value);
			my_gg_s.quake = 6;
		}
	}
	public virtual void  pause()
	{
		enabled = false;
	}
	public virtual void  play()
	{
		enabled = true;
	}
	public virtual void  attack_alpha()
	{
		alpha = 1;
	}
	public void Main()
	{
	}
	public button_superattack_s()
	{
		scale = 1;
	}
}
