/*
 * Draws a textured button in the lower left that, when pressed, creates a sound object, sets its
 * volume from the saved sound_value, and loads the base_menu scene. Start sizes the button from
 * the screen, and Update hit-tests touches and, on web player builds, the mouse. Update stores a
 * scale that OnGUI applies around the button center, unless force_scale is above 1.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class diff_return_s : MonoBehaviour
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

	private float scale;

	public float force_scale;

	private float test_x;

	private float test_y;

	private float test_width;

	private float test_height;

	private int time;

	private int i;

	private float mouse_x;

	private float mouse_y;

	private int activate;

	public GameObject sound_play;

	public diff_return_s()
	{
		scale = 1f;
		force_scale = 1f;
	}

	public virtual void Start()
	{
		// On a 1920x1080 screen this gives x about 7.7, y about 814.3, width about 433.9 and
		// height 205.2, measured from the top left.
		x = Screen.width * 0.004000001f;
		y = Screen.height * 0.7539974f;
		width = Screen.width * 0.2260001f;
		height = Screen.height * 0.19f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float mask_difference_x = mask_width - width;
			mask_x -= mask_difference_x / 2f;
		}
		if (mask_height != height)
		{
			float mask_difference_y = mask_height - height;
			mask_y -= mask_difference_y / 2f;
		}
	}

	public virtual new void Update()
	{
		// Input stays ignored until the fifth Update call, after which time stays at 5.
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			mouse_x = Input.mousePosition.x;
			mouse_y = Screen.height - Input.mousePosition.y;
			// activate latches to 1 once the first touch begins, and touch hit-testing runs from
			// then on.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				activate = 1;
			}
			if (activate == 1)
			{
				for (i = 0; i < Input.touchCount; i++)
				{
					touch_x = Input.GetTouch(i).position.x;
					// The y flip turns bottom-origin touch positions into top-origin GUI
					// coordinates.
					touch_y = Screen.height - Input.GetTouch(i).position.y;
					if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
					{
						scale = 1.1f;
						print("pressed");
						// press fires only when a touch begins inside the mask, not while it is
						// held or moving.
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						{
							press();
						}
					}
				}
			}
			if (Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
			{
				// Hovering sets the scale to 1.05, holding the button sets 1.1, and moving outside
				// returns it to 1.
				if (!(Screen.height - Input.mousePosition.y <= y) && !(Screen.height - Input.mousePosition.y >= y + height) && !(Input.mousePosition.x <= x) && !(Input.mousePosition.x >= x + width))
				{
					scale = 1.05f;
					if (Input.GetMouseButton(0))
					{
						scale = 1.1f;
					}
					if (Input.GetMouseButtonDown(0))
					{
						press();
					}
				}
				else
				{
					scale = 1f;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (!(force_scale <= 1f))
		{
			GUIUtility.ScaleAroundPivot(new Vector2(force_scale, force_scale), new Vector2(x + width / 2f, y + height / 2f));
		}
		else
		{
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2f, y + height / 2f));
		}
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}

	/// <summary>
	/// Creates a copy of sound_play at this object's position with zero rotation, and sends it
	/// set_volume with sound_value parsed as a float.
	/// </summary>
	public virtual void press()
	{
		((GameObject)UnityEngine.Object.Instantiate(sound_play, base.transform.position, Quaternion.Euler(0f, 0f, 0f))).SendMessage("set_volume", UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
		// The scene loads only after the sound object is created.
		Application.LoadLevel("base_menu");
	}
}
