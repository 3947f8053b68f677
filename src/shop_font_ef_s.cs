/*
 * Draws one texture, scaled around its centre at GUI depth 3, so it sits over the depth-4 shop
 * backdrop. Start lays out the texture box from screen fractions. It also computes a hit mask 100
 * pixels wider and taller than that box, centred on it. Update does nothing, so scale keeps its
 * value of 1 from the constructor.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_font_ef_s : MonoBehaviour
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

	public shop_font_ef_s()
	{
		scale = 1;
	}

	public virtual void Start()
	{
		x = Screen.width * 0.1039999f;
		y = Screen.height * 0.3000003f;
		width = Screen.width * 0.5979994f;
		height = Screen.height * 0.1299999f;
		// The mask grows by 100 in each dimension. The centring below then moves its corner back
		// by half of that. For example, a 300 by 80 box at (60, 200) gets a 400 by 180 mask at
		// (10, 150).
		mask_width = width + 100;
		mask_height = height + 100;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float mask_difference_x = mask_width - width;
			mask_x -= mask_difference_x / 2;
		}
		if (mask_height != height)
		{
			float mask_difference_y = mask_height - height;
			mask_y -= mask_difference_y / 2;
		}
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.depth = 3;
		GUIUtility.ScaleAroundPivot(
			new Vector2(scale, scale),
			new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(
			new Rect(x, y, width, height),
			button_image);
	}
}
