/*
 * Draws a fixed texture in a rectangle near the top of the screen. Start computes the rectangle as
 * fractions of the screen, and OnGUI draws it; there is no input or scaling.
 */
using System;
using UnityEngine;

[Serializable]
public class diff_text_s : MonoBehaviour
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

	private float test_x;

	private float test_y;

	private float test_width;

	private float test_height;

	private int time;

	private int i;

	private float mouse_x;

	private float mouse_y;

	private int activate;

	public diff_text_s()
	{
		scale = 1f;
	}

	public virtual void Start()
	{
		// On a 1920x1080 screen this gives x about 568.3, y about 28.1, width about 721.9 and
		// height about 123.1.
		x = Screen.width * 0.2960002f;
		y = Screen.height * 0.026f;
		width = Screen.width * 0.3760004f;
		height = Screen.height * 0.1139999f;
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

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
}
