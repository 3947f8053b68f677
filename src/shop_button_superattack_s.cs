/*
 * Runs a shop button that buys one attack upgrade for 500 money. Start lays out the button and a
 * hit mask, and reads the current attack level. Update waits five frames, then checks touches, or
 * the mouse on Windows, against the button. It sets a hover or press scale and calls press on a
 * new touch or click. OnGUI scales the texture around its centre. press changes the money script's
 * balance and the attack indicator's level in place.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_button_superattack_s : MonoBehaviour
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

	public float scale;

	public float force_scale;

	private float test_x;

	private float test_y;

	private float test_width;

	private float test_height;

	public float curr_attack;

	private int time;

	private float mouse_x;

	private float mouse_y;

	private int activate;

	private int i;

	public GameObject sound_buy;

	public shop_button_superattack_s()
	{
		scale = 1;
		force_scale = 1;
	}

	public virtual void Start()
	{
		x = Screen.width * 0.6819983f;
		y = Screen.height * 0.6599986f;
		width = Screen.width * 0.2740002f;
		height = Screen.height * 0.182f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		// The mask equals the button here, so mask_x and mask_y stay at x and y. A larger mask
		// would be centred on the button.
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
		// curr_attack is this button's own copy of the level. It caps purchases independently of
		// the indicator.
		curr_attack = UnityBuiltins.parseFloat(PlayerPrefs.GetString("attack_level"));
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// The scale resets each frame, so the highlight lasts only while a touch or the pointer
		// stays over the button.
		scale = 1;
		// Input is ignored for the first five frames after start. After that, time stays at 5.
		if (time < 5)
		{
			time++;
		}
		if (time == 5)
		{
			mouse_x = Input.mousePosition.x;
			mouse_y = Screen.height - Input.mousePosition.y;
			// activate turns on at the first touch that begins and is never cleared. After that,
			// every touch is tested each frame.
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
					// Tests against the mask with strict bounds, so a touch exactly on an edge
					// misses. Touch y is flipped from a bottom-left origin to match the top-left
					// GUI coordinates.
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
			// The mouse is tested against the button rect, not the mask: hover gives 1.05, holding
			// gives 1.1, and a new click buys. Outside the button, scale is forced back to 1.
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
		}
	}

	public virtual void OnGUI()
	{
		// A force_scale above 1 replaces the hover or press scale. Scaling around the button
		// centre keeps it anchored while it grows.
		if (!(force_scale <= 1))
		{
			GUIUtility.ScaleAroundPivot(
				new Vector2(force_scale, force_scale),
				new Vector2(x + width / 2, y + height / 2));
		}
		else
		{
			GUIUtility.ScaleAroundPivot(
				new Vector2(scale, scale),
				new Vector2(x + width / 2, y + height / 2));
		}
		GUI.DrawTexture(
			new Rect(x, y, width, height),
			button_image);
	}

	public virtual void press()
	{
		shop_money_s money_script = GameObject.Find("money").GetComponent("shop_money_s") as shop_money_s;
		// A purchase needs a level below 4 and at least 500 money. For example, level 3 with 800
		// money becomes level 4 with 300 money, and further presses do nothing.
		if (!(curr_attack >= 4) && !(money_script.money < 500))
		{
			((GameObject)UnityEngine.Object.Instantiate(sound_buy, transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
			money_script.money = money_script.money - 500;
			curr_attack += 1;
			indicator_attack_s indicator = GameObject.Find("indicator_attack").GetComponent("indicator_attack_s") as indicator_attack_s;
			// The indicator reads its level every OnGUI, so the new image appears on the next
			// draw.
			indicator.level = indicator.level + 1;
		}
	}
}
