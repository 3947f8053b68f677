/*
 * Draws a wide button at the bottom centre that plays a click sound and loads the
 * difficulty-select scene. Update waits five frames, then latches on the first touch that begins,
 * and from then on hit-tests every touch against the mask. In the editor it tests the mouse
 * against the drawn rect instead. OnGUI draws with the hover or forced scale around the rect
 * centre.
 */
using UnityScript.Lang;
[System.Serializable]
public class button_new_s : UnityEngine.MonoBehaviour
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
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;
	/// <summary>
	/// press spawns this prefab for the click sound; the spawned object must have a component that
	/// handles set_volume.
	/// </summary>
	public UnityEngine.GameObject sound_play;
	public button_new_s()
	{
		scale = 1;
		force_scale = 1;
	}
	public virtual void Start()
	{
		x = UnityEngine.Screen.width * 0.3380003f;
		y = UnityEngine.Screen.height * 0.8099967f;
		width = UnityEngine.Screen.width * 0.3340003f;
		height = UnityEngine.Screen.height * 0.1499999f;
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
		if (time < 5)
		{
			time++;
		}
		// Nothing below runs during the first five frames, so a touch then neither presses nor
		// latches activate.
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
			// Once latched, every touch is checked on each frame; a touch that stays inside keeps
			// scale at 1.1 but presses only in its Began frame.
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
		// Depth 0 places the button above the depth-1 border that base_menu_drawer_s and
		// diff_back_s draw.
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
		// The sound object is spawned at this object's position, with volume parsed from the
		// stored sound_value, before the scene load is requested.
		UnityEngine.Application.LoadLevel("difficult_select");
	}
}
