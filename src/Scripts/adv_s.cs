/*
 * Shows one randomly chosen banner as a tappable image in the lower-left of the screen, and opens
 * a matching web page when it is pressed. Start sizes the image and its hit area as fractions of
 * the screen and picks a slot in button_image. Update sets the scale that OnGUI uses to draw the
 * texture around its centre. curr_banner links Start, OnGUI and press.
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;
[System.Serializable]
public class adv_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D[] button_image;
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
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	private int curr_banner;
	private int random_banner;
	public adv_s()
	{
		// Start only ever picks slots 1, 2, 4, 5, 7, 8, 13, 15, 21, 24, 25, 26, 28 and 29, so
		// these are the slots drawn.
		button_image = new UnityEngine.Texture2D[30];
		scale = 1;
		force_scale = 1;
		curr_banner = 1;
	}
	public virtual void Start()
	{
		x = UnityEngine.Screen.width * 0.028f;
		y = UnityEngine.Screen.height * 0.7019981f;
		width = UnityEngine.Screen.width * 0.17f;
		height = UnityEngine.Screen.height * 0.2760002f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		// The mask starts equal to the drawn rect, so these centring steps leave mask_x and mask_y
		// unchanged here.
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
		// Random.value lies in 0..1 inclusive, so Ceil(value * 14) gives 1..14. For example, 0.5
		// gives 7, which selects banner 13. Exactly 0 gives 0, which matches no branch, so
		// curr_banner keeps its constructor value of 1.
		random_banner = System.Convert.ToInt32(UnityEngine.Mathf.Ceil(UnityEngine.Random.value * 14));
		print(random_banner);
		if (random_banner == 1)
		{
			curr_banner = 1;
		}
		if (random_banner == 2)
		{
			curr_banner = 2;
		}
		if (random_banner == 3)
		{
			curr_banner = 4;
		}
		if (random_banner == 4)
		{
			curr_banner = 5;
		}
		if (random_banner == 5)
		{
			curr_banner = 7;
		}
		if (random_banner == 6)
		{
			curr_banner = 8;
		}
		if (random_banner == 7)
		{
			curr_banner = 13;
		}
		if (random_banner == 8)
		{
			curr_banner = 15;
		}
		if (random_banner == 9)
		{
			curr_banner = 21;
		}
		if (random_banner == 10)
		{
			curr_banner = 24;
		}
		if (random_banner == 11)
		{
			curr_banner = 25;
		}
		if (random_banner == 12)
		{
			curr_banner = 26;
		}
		if (random_banner == 13)
		{
			curr_banner = 28;
		}
		if (random_banner == 14)
		{
			curr_banner = 29;
		}
	}
	public virtual void Update()
	{
		// The counter stops at 5, so input is ignored for the first five frames and handled on
		// every frame after.
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			mouse_x = UnityEngine.Input.mousePosition.x;
			// Input positions count up from the bottom edge while GUI rects count down from the
			// top, so y is flipped before any hit test.
			mouse_y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
			if (UnityEngine.Input.touchCount > 0)
			{
				// activate latches to 1 on the first touch that begins after the delay and is
				// never cleared, so until then touches already on the screen are ignored.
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
			// Editor-only mouse handling tests the drawn rect, not the mask. Returning while
			// hovered keeps 1.05 (or 1.1 while the button is held) for OnGUI; leaving the rect
			// sets scale back to 1.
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
					return;
				}
				scale = 1;
			}
		}
	}
	public virtual void OnGUI()
	{
		if (!(force_scale <= 1))
		{
			UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(force_scale, force_scale), new UnityEngine.Vector2(x + width / 2, y + height / 2));
		}
		else
		{
			UnityEngine.GUIUtility.ScaleAroundPivot(new UnityEngine.Vector2(scale, scale), new UnityEngine.Vector2(x + width / 2, y + height / 2));
		}
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, width, height), button_image[curr_banner]);
	}
	public virtual void press()
	{
		string banner_number = string.Empty;
		// Pads to two digits: banner 5 becomes "05" and banner 24 stays "24", giving a page name
		// such as adv_05.html.
		if (curr_banner < 10)
		{
			banner_number = "0";
		}
		banner_number = RuntimeServices.op_Addition(banner_number, System.Convert.ToString(curr_banner));
		UnityEngine.Application.OpenURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://gamestudio.example/androidstatic/adv_", banner_number), ".html"));
	}
}
