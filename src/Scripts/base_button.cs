/*
 * Acts as a layout helper for a button image. The arrow keys move or resize a rectangle held as
 * fractions of the screen, and space prints those fractions as assignment lines of the form the
 * other buttons' Start methods use. OnGUI draws only this test rectangle, while Update still
 * hit-tests the x, y, width and height rect from Start and calls press, which only logs a marker.
 * The test fractions start at 0, so the image has no size until Shift with the arrows enlarges it.
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;
[System.Serializable]
public class base_button : UnityEngine.MonoBehaviour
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
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	public base_button()
	{
		scale = 1;
	}
	public virtual void Start()
	{
		x = UnityEngine.Screen.width / 2 - width / 2;
		y = UnityEngine.Screen.height / 2 - height / 2;
		width = UnityEngine.Screen.width / 5;
		height = UnityEngine.Screen.height / 8;
		mask_width = width;
		mask_height = height;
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
	}
	public virtual void Update()
	{
		// Input handling and the layout keys both wait until five frames have passed.
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			mouse_x = UnityEngine.Input.mousePosition.x;
			mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
			if (UnityEngine.Input.touchCount > 0)
			{
				if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
				{
					activate = 1;
				}
			}
			if (activate == 1)
			{
				for (i = 0; i < UnityEngine.Input.touchCount; i++)
				{
					touch_x = UnityEngine.Input.GetTouch(i).position.x;
					touch_y = UnityEngine.Screen.height - UnityEngine.Input.GetTouch(i).position.y;
					// Touches are tested against the mask rect with strict comparisons, so a touch
					// exactly on an edge counts as outside.
					if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
					{
						scale = 1.1f;
						print("pressed");
						if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
						{
							press();
						}
					}
				}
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
			// Holding Left Shift makes the arrows change size instead of position. Each frame a
			// key is held adds or subtracts 0.002, so holding right for 50 frames widens the rect
			// by a tenth of the screen.
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift))
			{
				if (UnityEngine.Input.GetKey("left"))
				{
					test_width -= 0.002f;
				}
				if (UnityEngine.Input.GetKey("right"))
				{
					test_width += 0.002f;
				}
				if (UnityEngine.Input.GetKey("up"))
				{
					// GUI y grows downward, so up raises the rect or, with Shift, shrinks its
					// height.
					test_height -= 0.002f;
				}
				if (UnityEngine.Input.GetKey("down"))
				{
					test_height += 0.002f;
				}
			}
			else
			{
				if (UnityEngine.Input.GetKey("left"))
				{
					test_x -= 0.002f;
				}
				if (UnityEngine.Input.GetKey("right"))
				{
					test_x += 0.002f;
				}
				if (UnityEngine.Input.GetKey("up"))
				{
					test_y -= 0.002f;
				}
				if (UnityEngine.Input.GetKey("down"))
				{
					test_y += 0.002f;
				}
			}
			string output;
			// With test_x at 0.25, the first printed line reads x=Screen.width*0.25; and is
			// followed by matching lines for y, width and height.
			if (UnityEngine.Input.GetKeyDown("space"))
			{
				output = null;
				output = RuntimeServices.op_Addition(output, RuntimeServices.op_Addition(RuntimeServices.op_Addition("x=Screen.width*", System.Convert.ToString(test_x)), ";\n"));
				output = RuntimeServices.op_Addition(output, RuntimeServices.op_Addition(RuntimeServices.op_Addition("y=Screen.height*", System.Convert.ToString(test_y)), ";\n"));
				output = RuntimeServices.op_Addition(output, RuntimeServices.op_Addition(RuntimeServices.op_Addition("width=Screen.width*", System.Convert.ToString(test_width)), ";\n"));
				output = RuntimeServices.op_Addition(output, RuntimeServices.op_Addition(RuntimeServices.op_Addition("height=Screen.height*", System.Convert.ToString(test_height)), ";\n"));
				print(output);
			}
		}
	}
	public virtual void OnGUI()
	{
		// The fractions are multiplied by the current screen size on every GUI pass, so the
		// preview follows resolution changes.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width * test_x, UnityEngine.Screen.height * test_y, UnityEngine.Screen.width * test_width, UnityEngine.Screen.height * test_height), button_image);
	}
	public virtual void press()
	{
		print("!!!!!!!!!!!!!!!!!!");
	}
}
