/*
 * Draws one image button at the left edge and opens a fixed URL when it is pressed. Start sizes
 * the button and its touch mask from screen fractions. After a five-frame wait, Update hit-tests
 * touches against the mask and, on Windows, the mouse against the button rectangle, setting a
 * press scale. OnGUI draws the texture scaled around the button's centre.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class rateme_s : MonoBehaviour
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
	public float force_scale = 1;
	float test_x;
	float test_y;
	float test_width;
	float test_height;
	int time;
	int i;
	float mouse_x;
	float mouse_y;
	int activate;
	
	public virtual void  Start()
	{
		x = Screen.width * 0;
		y = Screen.height * 0.4700006f;
		width = Screen.width * 0.1439999f;
		height = Screen.height * 0.2140001f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		
		// A mask of another size is recentred on the button: a mask 20 wider moves mask_x 10 to
		// the left.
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
	}
	
	public virtual void  Update()
	{
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			
			
			mouse_x = Input.mousePosition.x;
			// Input's y counts up from the bottom, while GUI rectangles start at the top, hence
			// the flip.
			mouse_y = Screen.height - Input.mousePosition.y;
			if (Input.touchCount > 0)
				if (Input.GetTouch(0).phase == TouchPhase.Began)
					activate = 1;
			// activate latches on the first touch that begins and stays 1. From then on, any touch
			// inside the mask enlarges the button, and a touch beginning there presses it.
			if (activate == 1)
				for (i = 0; i < Input.touchCount; i++)
			{
				touch_x = Input.GetTouch(i).position.x;
				touch_y = Screen.height - Input.GetTouch(i).position.y;
				
				if (!(touch_x <= mask_x) && !(touch_x >= (mask_x + mask_width)) && !(touch_y <= mask_y) && !(touch_y >= (mask_y + mask_height)))
				{
					scale = 1.1f;
					print("pressed");
					if (Input.GetTouch(i).phase == TouchPhase.Began)
						press();
				}
			}
			
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
			{
				if (!(mouse_y <= y))
					if (!(mouse_y >= (y + height)))
						if (!(mouse_x <= x))
							if (!(mouse_x >= (x + width)))
				{
					scale = 1.05f;
					if (Input.GetMouseButton(0))
						scale = 1.1f;
					if (Input.GetMouseButtonDown(0))
						press();
					// Returning early keeps the hover or press scale; only a mouse outside the
					// button resets it to 1.
					return ;
				}
				scale = 1;
			}
		}
	}
	
	public virtual void  OnGUI()
	{
		// A force_scale above 1 overrides the press scale.
		if (!(force_scale <= 1))
		{
			GUIUtility.ScaleAroundPivot(new Vector2(force_scale, force_scale), new Vector2(x + (width / 2), y + (height / 2)));
		}
		else
		{
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + (width / 2), y + (height / 2)));
		}
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
	public virtual void  press()
	{
		Application.OpenURL("market://details?id=com.example.airwar");
	}
	public void Main()
	{
	}
}
