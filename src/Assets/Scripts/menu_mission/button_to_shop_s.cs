/*
 * Draws a textured button at a fixed fraction of the screen and opens the shop scene when it is
 * tapped, clicked or triggered by the controller's start button. Update picks a display scale each
 * frame from touch or mouse hover, and OnGUI applies it around the button's centre. press plays a
 * click sound, then stores the selected mission as to_level and loads the shop, but only if that
 * mission is not beyond the stored cleared level.
 */
using UnityEngine;

[System.Serializable]
public class button_to_shop_s : MonoBehaviour {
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
	
	/// <summary>
	/// Per-frame size multiplier: Update resets it to 1 and raises it on hover or press, and a
	/// force_scale above 1 overrides it in OnGUI.
	/// </summary>
	private float scale;
	public float force_scale;
	
	float test_x;
	float test_y;
	float test_width;
	float test_height;
	
	
	public button_to_shop_s()
	{
		scale = 1;
		force_scale = 1;
	}
	
	float level_clear;
	
	int time;
	int i;
	
	float mouse_x;
	float mouse_y;
	int activate;
	
	public GameObject sound_play;
	
	moga_s moga_s;
	
	void Start ()
	{
		x = Screen.width * 0.3240003f;
		y = Screen.height * 0.6479988f;
		width = Screen.width * 0.3600004f;
		height = Screen.height * 0.3160003f;
		mask_width = width;
		mask_height = height;
		
		mask_x = x;
		mask_y = y;
		
		if (mask_width != width) {
			float mask_difference_x = mask_width - width;
			
			mask_x -= mask_difference_x / 2;
		}
		
		if (mask_height != height) {
			float mask_difference_y = mask_height - height;
			
			mask_y -= mask_difference_y / 2;
		}
		
		level_clear = (float.Parse(PlayerPrefs.GetString("level_clear")));
		
		moga_s = GameObject.Find ("moga").GetComponent("moga_s") as moga_s;
	}
	
	void Update ()
	{
		
		scale = 1;
		
		// time climbs to 5 and stays there, so touch and mouse input are ignored for the first
		// four frames after the scene starts.
		if (time < 5)
			time++;
		
		if (time == 5) {
		
		
		mouse_x = Input.mousePosition.x;
		// Input reports y from the bottom of the screen while GUI rectangles measure from the top,
		// hence the flip.
		mouse_y = Screen.height - Input.mousePosition.y;
		
		
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				// activate is never reset, so once a first touch begins, every later frame runs
				// the hit test.
				activate = 1;
			}
		}
		
		
		
		if (activate == 1) {
			for (i = 0; i < Input.touchCount; i++) {
				touch_x = Input.GetTouch(i).position.x;
				touch_y = Screen.height - Input.GetTouch(i).position.y;
				
				// The touch hit test uses the mask rectangle and excludes its edges; only a touch
				// that begins inside presses, while a held touch just enlarges the button.
				if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height)) {
					scale = 1.1f;
					print ("pressed");
					if (Input.GetTouch(i).phase == TouchPhase.Began)
						press();
				}
			
			}
		}
		
		
			// Mouse hover is checked only on the Windows player and editor, against the drawn
			// rectangle: hover gives 1.05 and a held left button gives 1.1.
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor ) {
				if (!(Screen.height - Input.mousePosition.y <= y)) {
					if (!(Screen.height - Input.mousePosition.y >= y + height)) {
						if (!(Input.mousePosition.x <= x)) {
							if (!(Input.mousePosition.x >= x + width)) {
								
								scale = 1.05f;
								
								if (Input.GetMouseButton(0)) {
									scale = 1.1f;
								}
								
								if (Input.GetMouseButtonDown(0))
									press();
								
							}
							else {
								scale = 1;
							}
						}
						else {
							scale = 1;
						}
					}
					else {
						scale = 1;
					}
				}
				else {
					scale = 1;
				}
			}
		}
		
		// The controller's start flag is cleared as it is read, so one press of that button calls
		// press only once.
		if (moga_s.button_value_start == 1) {
			moga_s.button_value_start = 0;
			press();
		}
	}
	
	void OnGUI ()
	{
		GUI.depth = 0;
		if (force_scale <= 1)
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		else
			GUIUtility.ScaleAroundPivot(new Vector2(force_scale, force_scale), new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
	
	public void press ()
	{
		((GameObject)Instantiate (sound_play, this.transform.position, Quaternion.Euler(0,0,0))).SendMessage("set_volume", (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"))));
		
		mission_selecter_s mission_selecter_s = GameObject.Find ("mission_selecter").GetComponent("mission_selecter_s") as mission_selecter_s;
		
		// Example: with level_clear 4, missions up to 4 open the shop, while current_mission 5
		// only plays the sound.
		if (!(level_clear < mission_selecter_s.current_mission)) {
			PlayerPrefs.SetString("to_level", mission_selecter_s.current_mission.ToString());
			Application.LoadLevel("shop");
		}
	}
}
