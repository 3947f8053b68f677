/*
 * Draws a two-layer gun picture from saved upgrades. Start reads five upgrade levels and the money
 * from preferences and lays out the box from screen fractions. OnGUI uses only the power and
 * weapon levels. It draws the lower texture for power and then the upper texture for weapon in the
 * same rect, so the weapon layer covers the power layer.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_gun_image_s : MonoBehaviour
{
	public Texture2D[] lower_image;

	public Texture2D[] upper_image;

	[HideInInspector]
	public float width;

	[HideInInspector]
	public float height;

	[HideInInspector]
	public float x;

	[HideInInspector]
	public float y;

	public float curr_power;

	public float curr_weapon;

	public float curr_life;

	public float curr_attack;

	public float curr_energy;

	private int curr_money;

	private float test_x;

	private float test_y;

	private float test_width;

	private float test_height;

	public shop_gun_image_s()
	{
		// Each layer has four textures, one for each level from 1 to 4.
		lower_image = new Texture2D[4];
		upper_image = new Texture2D[4];
	}

	public virtual void Start()
	{
		x = Screen.width * 0.09199996f;
		y = Screen.height * 0.2540002f;
		width = Screen.width * 0.4180005f;
		height = Screen.height * 0.5000007f;
		curr_power = UnityBuiltins.parseFloat(PlayerPrefs.GetString("power_level"));
		curr_weapon = UnityBuiltins.parseFloat(PlayerPrefs.GetString("weapon_level"));
		curr_life = UnityBuiltins.parseFloat(PlayerPrefs.GetString("life_level"));
		curr_energy = UnityBuiltins.parseFloat(PlayerPrefs.GetString("energy_level"));
		curr_attack = UnityBuiltins.parseFloat(PlayerPrefs.GetString("attack_level"));
		curr_money = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("money"));
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// Levels start at 1, so subtracting 1 turns them into indexes. Power 1 draws
		// lower_image[0], and weapon 4 draws upper_image[3].
		GUI.DrawTexture(new Rect(x, y, width, height), lower_image[(int)(curr_power - 1)]);
		GUI.DrawTexture(new Rect(x, y, width, height), upper_image[(int)(curr_weapon - 1)]);
	}
}
