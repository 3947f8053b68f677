/*
 * Positions a texture over a full-screen reference image from the keyboard and prints the result
 * as layout code. Update waits five frames, then checks touches and the Windows mouse against a
 * button rect the same way the shop button does. Arrow keys move the test rectangle, or resize it
 * while Left Shift is held, in steps of a screen fraction. Space prints the four fractions as
 * assignment lines in the form used by the other scripts' Start methods. OnGUI draws the reference
 * image and the test rectangle.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class test_s : MonoBehaviour
{
	public Texture2D button_image;

	public Texture2D button_image2;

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

	public test_s()
	{
		scale = 1;
	}

	public virtual void Start()
	{
		// x and y are computed before width and height are assigned just below. They use whatever
		// width and height hold at this point.
		x = Screen.width / 2 - width / 2;
		y = Screen.height / 2 - height / 2;
		width = Screen.width / 5;
		height = Screen.height / 8;
		mask_width = width;
		mask_height = height;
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
		// Input is ignored for the first five frames, then handled every frame with time held at
		// 5.
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			mouse_x = Input.mousePosition.x;
			mouse_y = Screen.height - Input.mousePosition.y;
			// activate is latched on by the first touch that begins. From then on, all active
			// touches are hit-tested each frame.
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					activate = 1;
				}
			}
			if (activate == 1)
			{
				i = 0;
				while (i < Input.touchCount)
				{
					touch_x = Input.GetTouch(i).position.x;
					touch_y = Screen.height - Input.GetTouch(i).position.y;
					// A touch strictly inside the mask shows the pressed scale, and only a touch
					// in its Began phase calls press.
					if (!(touch_x <= mask_x)
						&& !(touch_x >= mask_x + mask_width)
						&& !(touch_y <= mask_y)
						&& !(touch_y >= mask_y + mask_height))
					{
						scale = 1.1f;
						print("pressed");
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						{
							press();
						}
					}
					i++;
				}
			}
			// The mouse is tested against the button rect with y flipped to GUI coordinates. Hover
			// scales to 1.05, holding to 1.1, and a new click calls press.
			if (Application.platform == RuntimePlatform.WindowsPlayer
				|| Application.platform == RuntimePlatform.WindowsEditor)
			{
				if (!(Screen.height - Input.mousePosition.y <= y)
					&& !(Screen.height - Input.mousePosition.y >= y + height)
					&& !(Input.mousePosition.x <= x)
					&& !(Input.mousePosition.x >= x + width))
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
					scale = 1;
				}
			}
			// Each key moves by 0.002 of the screen per frame while held. Holding right for 100
			// frames adds 0.2 to test_x, a fifth of the screen width.
			if (Input.GetKey(KeyCode.LeftShift))
			{
				if (Input.GetKey("left"))
				{
					test_width -= 0.002f;
				}
				if (Input.GetKey("right"))
				{
					test_width += 0.002f;
				}
				if (Input.GetKey("up"))
				{
					test_height -= 0.002f;
				}
				if (Input.GetKey("down"))
				{
					test_height += 0.002f;
				}
			}
			else
			{
				if (Input.GetKey("left"))
				{
					test_x -= 0.002f;
				}
				if (Input.GetKey("right"))
				{
					test_x += 0.002f;
				}
				if (Input.GetKey("up"))
				{
					test_y -= 0.002f;
				}
				if (Input.GetKey("down"))
				{
					test_y += 0.002f;
				}
			}
			if (Input.GetKeyDown("space"))
			{
				string text = null;
				// Each line pairs a field with the screen dimension it scales. For example, test_x
				// 0.25 prints as x=Screen.width*0.25.
				text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("x=Screen.width*", test_x.ToString()), ";\n"));
				text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("y=Screen.height*", test_y.ToString()), ";\n"));
				text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("width=Screen.width*", test_width.ToString()), ";\n"));
				text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("height=Screen.height*", test_height.ToString()), ";\n"));
				print(text);
			}
		}
	}

	public virtual void OnGUI()
	{
		// The full-screen image is drawn first as the backdrop for placing the test rectangle.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), button_image2);
		// The fractions are converted to pixels every pass. Since they start at 0, the rectangle
		// has no size until the right and down keys grow it.
		GUI.DrawTexture(new Rect(Screen.width * test_x, Screen.height * test_y, Screen.width * test_width, Screen.height * test_height), button_image);
	}

	public virtual void press()
	{
		print("!!!!!!!!!!!!!!!!!!");
	}
}
