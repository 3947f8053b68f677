/*
 * Draws the shop's start button, which saves the shop's purchases and loads the chosen level.
 * Update routes touch, mouse and controller-start input into press, and hides the banner ad every
 * frame while the ad preference is 0. press shows the banner and sets now_loading so OnGUI covers
 * the screen with a loading image. It then copies the weapon, power, energy, life, attack and
 * money values from the other shop components into PlayerPrefs and loads the scene named level
 * plus the to_level preference.
 */
using Meelan.Ad;
using UnityEngine;

[System.Serializable]
public class shop_button_start_s : MonoBehaviour {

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
	public float force_scale=1;

	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	
	private int time;
	private int i;
	
	private float mouse_x;
	private float mouse_y;
	
	private int activate;

	public GameObject sound_play;
	
	/// <summary>
	/// Found once in Start by the object name moga; Update polls its button_value_start flag every
	/// frame.
	/// </summary>
	private moga_s moga_s;
	
	public Texture2D loading_image;
	/// <summary>
	/// Set to 1 by press and never cleared here; while it is 1, OnGUI draws the full-screen loading
	/// overlay on top of the button.
	/// </summary>
	private int now_loading;
	public Texture2D loading_text;
	
	// Use this for initialization
	void Start () {
		
		
		
		x=Screen.width*0.292f;
		y=Screen.height*0.716f;
		width=Screen.width*0.342f;
		height=Screen.height*0.278f;
	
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
		
		
		
		this.moga_s=GameObject.Find("moga").GetComponent("moga_s") as moga_s;
		
		
		

		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetString("ad")=="0") AdmobAd.Instance().HideBannerAd();
		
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
		
		
		
		if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.WindowsEditor)
		{
		// A flag replaces the early return that the other shop buttons use, so Update still
		// reaches the controller check below when the mouse is over the button.
		bool hovered=false;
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
			
			hovered=true;
		}
		if(!hovered) scale=1;
		
		}
		
		//end of if(time==5)
		}
		
		// This check sits outside the five-frame gate. It clears the flag before calling press, so
		// each controller start press is consumed once rather than calling press every frame.
		if(this.moga_s.button_value_start==1)
		{
			this.moga_s.button_value_start=0;
			press();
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
		
		if(now_loading==1)
		{

			GUI.depth=-1;
	
			// Resetting the matrix drops the scaling from ScaleAroundPivot, so the loading image
			// fills exactly the screen; depth -1 puts it in front of GUI drawn at a higher depth.
			GUI.matrix = Matrix4x4.identity;


			GUI.DrawTexture (new Rect (0,
	                                 0,
	                          Screen.width,
	                          Screen.height),
	               			  loading_image);
			

           // At 1920x1080 the loading text sits at (710.4, 907.2) with a size of 499.2 by 166.32,
           // which centres it horizontally.
           GUI.DrawTexture(new Rect(Screen.width*0.37f, Screen.height*0.84f, Screen.width*0.26f, Screen.height*0.154f), 
            loading_text);

		}
		
	}
	
	public virtual void press()
	{
		
		AdmobAd.Instance().ShowBannerAd();
		
        now_loading=1;
		
		GameObject sound_handle=(GameObject)Instantiate(sound_play, transform.position, Quaternion.Euler(0, 0, 0));
		sound_handle.SendMessage("set_volume", UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
		
		
	shop_button_cannon_s button_cannon=GameObject.Find("button_cannon").GetComponent("shop_button_cannon_s") as shop_button_cannon_s;
	shop_button_power_s button_power=GameObject.Find("button_power").GetComponent("shop_button_power_s") as shop_button_power_s;
	shop_button_superattack_s button_superattack=GameObject.Find("button_superattack").GetComponent("shop_button_superattack_s") as shop_button_superattack_s;	
	shop_button_energy_s button_energy=GameObject.Find("button_energy").GetComponent("shop_button_energy_s") as shop_button_energy_s;	
	shop_button_life_s button_life=GameObject.Find("button_life").GetComponent("shop_button_life_s") as shop_button_life_s;	
	shop_money_s money=GameObject.Find("money").GetComponent("shop_money_s") as shop_money_s;
	
	PlayerPrefs.SetString("weapon_level", button_cannon.curr_weapon.ToString());
	PlayerPrefs.SetString("power_level", button_power.curr_power.ToString());
	// Energy moves in steps of 0.5, so it is written with the invariant culture to keep a '.'
	// decimal point; for example, 2.5 is stored as the string 2.5 whatever the device locale.
	PlayerPrefs.SetString("energy_level", button_energy.curr_energy.ToString(System.Globalization.CultureInfo.InvariantCulture));
	PlayerPrefs.SetString("life_level", button_life.curr_life.ToString());
	PlayerPrefs.SetString("attack_level", button_superattack.curr_attack.ToString());
	PlayerPrefs.SetString("money", money.money.ToString());
			
	
	// Every value is written before the load, so the next scene, and the shop buttons' Start
	// methods on a later visit, read the updated levels from PlayerPrefs.
	Application.LoadLevel ("level"+PlayerPrefs.GetString("to_level"));
		
		
		
	}
	
	
	
}
