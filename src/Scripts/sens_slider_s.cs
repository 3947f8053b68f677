/*
 * Draws and runs a sensitivity slider at 60% of the screen height. Start places the knob from the
 * saved "sens_value" preference, defaulting to 0.5. Each Update moves the knob by touch drag, by
 * the moga_s cursor with a face button reading 1, or by mouse drag on Windows, then stores its
 * position as a 0–1 value. Unlike the volume sliders, it applies the value to nothing itself;
 * other code reads value, as the return button does when saving.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class sens_slider_s : MonoBehaviour
{
	public Texture2D slider_image;

	public Texture2D slider_back_image;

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
	public float min_x;

	[HideInInspector]
	public float max_x;

	[HideInInspector]
	public float y;

	[HideInInspector]
	public float mask_x;

	[HideInInspector]
	public float mask_y;

	public float value;

	private int me_enabled;

	public GUIStyle font;

	public GUIStyle font_shadow;

	private moga_s moga_s;

	public sens_slider_s()
	{
	}

	public virtual void Start()
	{
		width = Screen.width * 0.05f;
		height = Screen.height * 0.08f;
		min_x = Screen.width / 2 - Screen.width * 0.2f;
		max_x = Screen.width / 2 + Screen.width * 0.2f;
		x = Mathf.Ceil(min_x + (max_x - min_x) / 2f);
		y = Screen.height * 0.6f;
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
		if (PlayerPrefs.GetString("sens_value") == string.Empty)
		{
			PlayerPrefs.SetString("sens_value", "0.5");
		}
		// Maps the saved fraction onto the knob's travel. On a 1000-pixel screen with a 50-pixel
		// knob, 0.5 gives x = 300 + 350 × 0.5 = 475.
		x = min_x + (max_x - width - min_x) * UnityBuiltins.parseFloat(PlayerPrefs.GetString("sens_value"));
		moga_s = (moga_s)GameObject.Find("moga").GetComponent("moga_s");
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			touch_x = Input.GetTouch(i).position.x;
			touch_y = Screen.height - Input.GetTouch(i).position.y;
			// A drag starts only when a touch begins inside the track area, whose hit area reaches
			// width past max_x on the right. Any touch that ends clears the latch, even one that
			// did not start the drag.
			if (!(touch_x <= min_x) && !(touch_x >= max_x + width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height) && Input.GetTouch(i).phase == TouchPhase.Began)
			{
				me_enabled = 1;
			}
			if (me_enabled == 1)
			{
				this.x = touch_x - width / 2f;
				if (!(this.x >= min_x))
				{
					this.x = min_x;
				}
				if (!(this.x <= max_x - width))
				{
					this.x = max_x - width;
				}
			}
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				me_enabled = 0;
			}
		}
		// The controller path has no latch. The knob jumps to the moga_s cursor on each frame the
		// cursor is over the track and one of the four button fields reads 1.
		if (moga_s.ready == 1 && !(moga_s.cursor_x <= min_x) && !(moga_s.cursor_x >= max_x + width) && !(moga_s.cursor_y <= y) && !(moga_s.cursor_y >= y + height))
		{
			if (moga_s.a_pressed == 1 || moga_s.b_pressed == 1 || moga_s.x_pressed == 1 || moga_s.y_pressed == 1)
			{
				x = moga_s.cursor_x - width / 2f;
				if (!(x >= min_x))
				{
					x = min_x;
				}
				if (!(x <= max_x - width))
				{
					x = max_x - width;
				}
			}
		}
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			if (!(Input.mousePosition.x <= min_x) && !(Input.mousePosition.x >= max_x + width) && !(Screen.height - Input.mousePosition.y <= y) && !(Screen.height - Input.mousePosition.y >= y + height) && Input.GetMouseButtonDown(0))
			{
				me_enabled = 1;
			}
			if (me_enabled == 1)
			{
				x = Input.mousePosition.x - width / 2f;
				if (!(x >= min_x))
				{
					x = min_x;
				}
				if (!(x <= max_x - width))
				{
					x = max_x - width;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				me_enabled = 0;
			}
		}
		// Under "#.##", zero formats as an empty string, hence the fallback to "0". A knob at
		// min_x yields 0, and one at max_x - width yields 1.
		string text = ((x - min_x) / (max_x - width - min_x)).ToString("#.##", System.Globalization.CultureInfo.InvariantCulture);
		if (text == string.Empty)
		{
			text = "0";
		}
		value = UnityBuiltins.parseFloat(text);
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(min_x, y + height / 4f, max_x - min_x, 30f), slider_back_image);
		GUI.DrawTexture(new Rect(x, y + height * 0.2f, width, height), slider_image);
		// The label shows value times ten rounded up, so 0.5 reads 5 and 0.51 reads 6.
		GUI.Label(new Rect(min_x + 1f, y - height / 2.1f, max_x - min_x, 50f), RuntimeServices.op_Addition("SENSITIVITY: ", Mathf.Ceil(value * 10f)), font_shadow);
		GUI.Label(new Rect(min_x, y - height / 2f, max_x - min_x, 50f), RuntimeServices.op_Addition("SENSITIVITY: ", Mathf.Ceil(value * 10f)), font);
	}
}
