/*
 * Draws a small button at the top centre of the screen. When tapped or clicked, it asks the object
 * named "pause_controller" to pause the game. Start places the button, renames its GameObject to
 * "pause_button" and caches the pause_controller_s component. Update hit-tests touches and, in the
 * Windows editor or player, the mouse, and sets the scale that OnGUI draws with. press forwards
 * the request only once the controller reports it has loaded, while pause and play disable and
 * re-enable the button.
 */
using UnityEngine;

[System.Serializable]
public class pause_button_s : MonoBehaviour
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
    private float scale = 1;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;
    private pause_controller_s pause_controller_s;

	public void Start()
	{
		// For example, on a 1280x720 screen the button is 209.9 by 80.6 at (524.8, -1.4), so its
		// top edge sits just above the screen.
		x = Screen.width*0.4100005f;
		y = Screen.height*-0.002000003f;
		width = Screen.width*0.164f;
		height = Screen.height*0.1119999f;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if(mask_width != width)
        {
            float mask_difference_x;
            mask_difference_x = (mask_width - width);
            mask_x = mask_x - mask_difference_x/2;
        }
        if(mask_height != height)
        {
            float mask_difference_y;
            mask_difference_y = (mask_height - height);
            mask_y = mask_y - mask_difference_y/2;
        }
        // After this runs, the object can be found by the name "pause_button", whatever it was
        // called in the scene.
        gameObject.name = "pause_button";
        // An object named "pause_controller" that carries pause_controller_s must exist when Start
        // runs, because press later reads was_loaded from this cached reference.
        pause_controller_s = (pause_controller_s) GameObject.Find("pause_controller").GetComponent(typeof(pause_controller_s));
	}
	public void Update()
	{
        // time counts Update calls up to 5 and holds, so hit testing starts on the fifth Update.
        if(time < 5)
        {
            time = time + 1;
        }
	    if(time == 5)
	    {
	        mouse_x = Input.mousePosition.x;
	        mouse_y = Screen.height - Input.mousePosition.y;
	        // activate is set to 1 once a first touch begins and is never cleared; until then,
	        // touches are not hit-tested.
	        if(Input.touchCount > 0)
	        {
	            if(Input.GetTouch (0).phase == TouchPhase.Began)
	            {
	                activate = 1;
	            }
	        }
	        if(activate == 1)
	        {
	            for (i = 0; i < Input.touchCount; i = i + 1)
	            {
	                touch_x = Input.GetTouch (i).position.x;
	                touch_y = Screen.height - Input.GetTouch (i).position.y;
	                // Only touches strictly inside the mask enlarge the button, and only a touch
	                // in its Began phase presses it, so a held finger does not pause repeatedly.
	                if(!(touch_x <= mask_x))
	                {
	                    if(!(touch_x >= mask_x + mask_width))
	                    {
	                        if(!(touch_y <= mask_y))
	                        {
	                            if(!(touch_y >= mask_y + mask_height))
	                            {
	                                scale = 1.1f;
	                                print("pressed");
	                                if(Input.GetTouch (i).phase == TouchPhase.Began)
	                                {
	                                    press();
	                                }
	                            }
	                        }
	                    }
	                }
	            }
	        }
	        // In the Windows editor or player, the mouse is tested against the drawn rectangle.
	        // Hovering gives scale 1.05, holding button 0 gives 1.1, and press fires on the
	        // button-down frame.
	        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
	        {
	            if(!((Screen.height - Input.mousePosition.y) <= (y)))
	            {
	                if(!((Screen.height - Input.mousePosition.y) >= (y + height)))
	                {
	                    if(!(Input.mousePosition.x <= (x)))
	                    {
	                        if(!(Input.mousePosition.x >= (x + width)))
	                        {
	                            scale = 1.05f;
	                            if(Input.GetMouseButton(0))
	                            {
	                                scale = 1.1f;
	                            }
	                            if(Input.GetMouseButtonDown (0))
	                            {
	                                press();
	                            }
	                            // Returning here keeps the hover or hold scale, while a mouse
	                            // outside the rectangle falls through to scale 1.
	                            return;
	                        }
	                    }
	                }
	            }
	            scale = 1;
	        }
	    }
	}
	public void OnGUI()
	{
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width/2, y + height/2));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
    public void press()
    {
        // pause_game is sent only while was_loaded equals 1, and any other value ignores the
        // press. The message goes to the object found by name again, so any component on it with a
        // pause_game method receives it.
        if(pause_controller_s.was_loaded == 1)
        {
            GameObject.Find("pause_controller").SendMessage("pause_game");
        }
    }
    /// <summary>
    /// Disabling stops Update and OnGUI, so the button is neither drawn nor pressable until play
    /// runs. pause_continue_s sends play to every object except pause_controller.
    /// </summary>
    public void pause()
    {
        enabled = false;
    }
    public void play()
    {
        enabled = true;
    }
    public void Main()
    {
    }
}
