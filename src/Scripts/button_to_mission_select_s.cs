/*
 * Draws the main start button, which opens either the difficulty-select or the mission-menu scene
 * depending on saved progress. Start sizes the image and a larger centred hit area, and looks up
 * moga_s on the object named moga. Update handles touches, editor mouse input and a start-button
 * flag read from moga_s. default_on_first_launch seeds the saved progress values that press reads.
 */
using UnityScript.Lang;
[System.Serializable]
public class button_to_mission_select_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D button_image;
	[UnityEngine.HideInInspector]
	public float touch_x;
	[UnityEngine.HideInInspector]
	public float touch_y;
	[UnityEngine.HideInInspector]
	public float width;
	[UnityEngine.HideInInspector]
	public float height;
	[UnityEngine.HideInInspector]
	public float mask_width;
	[UnityEngine.HideInInspector]
	public float mask_height;
	[UnityEngine.HideInInspector]
	public float x;
	[UnityEngine.HideInInspector]
	public float y;
	[UnityEngine.HideInInspector]
	public float mask_x;
	[UnityEngine.HideInInspector]
	public float mask_y;
	private float scale;
	public float force_scale;
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	private int time;
	public UnityEngine.GameObject sound_play;
	private moga_s moga_s;
	public button_to_mission_select_s()
	{
		scale = 1;
		force_scale = 1;
	}
	public virtual void Start()
	{
		x = UnityEngine.Screen.width * 0.3300003f;
		y = UnityEngine.Screen.height * 0.5f;
		width = UnityEngine.Screen.width * 0.3520004f;
		height = UnityEngine.Screen.height * 0.3080003f;
		// The hit area is 100 pixels larger in each dimension, and the steps below centre it on
		// the image. With width 300, mask_width is 400 and mask_x sits 50 left of x.
		mask_width = width + 100;
		mask_height = height + 100;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float difference = mask_width - width;
			mask_x -= difference / 2;
		}
		if (mask_height != height)
		{
			float difference = mask_height - height;
			mask_y -= difference / 2;
		}
		// Requires an object named moga carrying moga_s, because Update reads this field on every
		// frame.
		this.moga_s = UnityEngine.GameObject.Find("moga").GetComponent("moga_s") as moga_s;
	}
	public virtual void Update()
	{
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			float mouse_x = UnityEngine.Input.mousePosition.x;
			float mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
			int i;
			// There is no activate latch here: any touch in the mask enlarges the image, and a
			// touch in its Began frame presses.
			for (i = 0; i < UnityEngine.Input.touchCount; i++)
			{
				touch_x = UnityEngine.Input.GetTouch(i).position.x;
				touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(i).position.y;
				if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
				{
					scale = 1.1f;
					if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
					{
						press();
					}
				}
			}
			if (UnityEngine.Input.touchCount == 0)
			{
				scale = 1;
			}
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
			{
				if (!(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y <= y) && !(UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y >= y + height) && !(UnityEngine.Input.mousePosition.x <= x) && !(UnityEngine.Input.mousePosition.x >= x + width))
				{
					scale = 1.05f;
					if (UnityEngine.Input.GetMouseButton(0))
					{
						scale = 1.1f;
					}
					if (UnityEngine.Input.GetMouseButtonDown(0))
					{
						press();
					}
				}
				else
				{
					scale = 1;
				}
			}
			// F12 clears every saved preference, including level_clear, so the next press goes to
			// difficulty select.
			if (UnityEngine.Input.GetKeyDown("f12"))
			{
				UnityEngine.PlayerPrefs.DeleteAll();
			}
		}
		// This check runs outside the five-frame delay. Clearing the flag before calling press
		// consumes it, so one start-button signal triggers one scene load.
		if (this.moga_s.button_value_start == 1)
		{
			this.moga_s.button_value_start = 0;
			press();
		}
	}
	public virtual void OnGUI()
	{
		UnityEngine.GUI.depth = 0;
		if (!(force_scale <= 1))
		{
			UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(force_scale, force_scale), new UnityEngine.Vector2(x + width / 2, y + height / 2));
		}
		else
		{
			UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(scale, scale), new UnityEngine.Vector2(x + width / 2, y + height / 2));
		}
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, width, height), button_image);
	}
	public virtual void press()
	{
		((UnityEngine.GameObject)UnityEngine.Object.Instantiate(sound_play, transform.position, UnityEngine.Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", UnityBuiltins.parseFloat(UnityEngine.PlayerPrefs.GetString("sound_value")));
		// level_clear is tested only for emptiness, so any stored value, even "0", leads to the
		// mission menu.
		if (UnityEngine.PlayerPrefs.GetString("level_clear") == string.Empty)
		{
			UnityEngine.Application.LoadLevel("difficult_select");
		}
		else
		{
			UnityEngine.Application.LoadLevel("menu_mission");
		}
	}
	/// <summary>
	/// Writes each default only where no value is stored, so existing progress is kept. After it
	/// runs, level_clear holds "0" and press goes to menu_mission.
	/// </summary>
	public virtual void default_on_first_launch()
	{
		if (UnityEngine.PlayerPrefs.GetString("power_level") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("power_level", "1");
		}
		if (UnityEngine.PlayerPrefs.GetString("weapon_level") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("weapon_level", "1");
		}
		if (UnityEngine.PlayerPrefs.GetString("life_level") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("life_level", "3");
		}
		if (UnityEngine.PlayerPrefs.GetString("attack_level") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("attack_level", "2");
		}
		if (UnityEngine.PlayerPrefs.GetString("energy_level") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("energy_level", "1");
		}
		if (UnityEngine.PlayerPrefs.GetString("money") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("money", "1000");
		}
		if (UnityEngine.PlayerPrefs.GetString("to_level") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("to_level", "1");
		}
		if (UnityEngine.PlayerPrefs.GetString("last_completed") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("last_completed", "0");
		}
		if (UnityEngine.PlayerPrefs.GetString("level_clear") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("level_clear", "0");
		}
	}
}
