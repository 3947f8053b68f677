/*
 * Draws a shop button that buys energy. Start places it using fractions of the screen size and
 * loads the saved energy level. Update turns touch or mouse input on the button into a hover scale
 * and a call to press. OnGUI draws the texture scaled about the button's centre. press spends 1000
 * from the shared money component and raises both curr_energy and the energy indicator's level by
 * 0.5, and the start button later writes curr_energy back to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class shop_button_energy_s : MonoBehaviour {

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
	
	public float scale=1;
	/// <summary>
	/// When this is above 1 it overrides the input-driven scale in OnGUI; at 1 or below, scale is
	/// used instead.
	/// </summary>
	public float force_scale=1;

	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	
	public float curr_energy;
	
	/// <summary>
	/// Counts frames up to 5, and input is ignored until it reaches 5, so the first four Update
	/// calls only advance this counter.
	/// </summary>
	private int time;
	
	private float mouse_x;
	private float mouse_y;
	
	private int activate;

	private int i;
	
	public GameObject sound_buy;
	
	// Use this for initialization
	void Start () {
		
		// At 1920x1080 this gives x=1305.6, y=421.2, width=522.24 and height=183.6, so OnGUI's
		// pivot is (1566.72, 513).
		x=Screen.width*0.68f;
		y=Screen.height*0.39f;
		width=Screen.width*0.272f;
		height=Screen.height*0.17f;
	
		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;
		
		if(mask_width!=width)
					{
					float mask_difference_x=mask_width-width;
					mask_x=mask_x-mask_difference_x/2;
					}
			
		if(mask_height!=height)					
					{
					float mask_difference_y=mask_height-height;
					mask_y=mask_y-mask_difference_y/2;
					}
		
		
		curr_energy= UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("energy_level"));
	}
	
	// Update is called once per frame
	void Update () {
		
		scale=1;
	
		
		if(time<5) {time+=1;}
		
		if(time==5)
		{
			
		mouse_x=Input.mousePosition.x;
		mouse_y=Screen.height-Input.mousePosition.y;
		
		if(Input.touchCount>0)
		{
			if (Input.GetTouch (0).phase == TouchPhase.Began)
			{
				activate=1;		
			}
		}
		
		
		if(activate==1)
		{
		

		
		for(i=0; i<Input.touchCount; i++)
		{
			touch_x=Input.GetTouch(i).position.x;
			// Touch y counts up from the bottom of the screen while GUI rects count down from the
			// top, so it is flipped before the hit test.
			touch_y=Screen.height-Input.GetTouch(i).position.y;
			
			if(touch_x>mask_x)
			if(touch_x<mask_x+mask_width)
			if(touch_y>mask_y)
			if(touch_y<mask_y+mask_height)
			{
				scale=1.1f;
				print("pressed");
				
					
					if(Input.GetTouch(i).phase==TouchPhase.Began)
					{
					
						
						press();
					}
				
			}
		}
		}
		
		if(Application.platform==RuntimePlatform.WindowsPlayer||Application.platform==RuntimePlatform.WindowsEditor)
		{
		if(Screen.height-Input.mousePosition.y>y)
		if(Screen.height-Input.mousePosition.y<y+height)
		if(Input.mousePosition.x>x)
		if(Input.mousePosition.x<x+width)
		{
			scale=1.05f;
			
			
			
			if(Input.GetMouseButton(0))
			{
			scale=1.1f;
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				
				press();
				
				
			}
			
			return;
		}
		scale=1;
		
		}
		
		//end of if(time==5)
		}
		
	}
	
	void OnGUI()
	{
		if(force_scale>1)
			{
				GUIUtility.ScaleAroundPivot (new Vector2 (force_scale, force_scale), new Vector2 (x+width/2, y+height/2));	
			}
			else
			{
				GUIUtility.ScaleAroundPivot (new Vector2 (scale, scale), new Vector2 (x+width/2, y+height/2));	
			}
		
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);	
		
	}
	
	public virtual void press()
	{
		
		
		
	shop_money_s money_script= GameObject.Find("money").GetComponent("shop_money_s") as shop_money_s;
		
	// Nothing happens once energy is 3 or more or money is under 1000. For example, energy 2.0
	// with 2500 money becomes 2.5 with 1500, then 3.0 with 500, and further presses do nothing.
	if(curr_energy>=3 || money_script.money<1000);
	else
	{
		
		
		GameObject sound_handle=(GameObject)Instantiate(sound_buy, transform.position, Quaternion.Euler(0, 0, 0));
		sound_handle.SendMessage("set_volume", UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
		
		money_script.money-=1000;
		
		curr_energy+=0.5f;
		
		
		///energy 
		
		indicator_energy_s indicator=GameObject.Find("indicator_energy").GetComponent("indicator_energy_s") as indicator_energy_s;
			
		indicator.level+=0.5f;
		
	}
		
	}
	
	
	
}
