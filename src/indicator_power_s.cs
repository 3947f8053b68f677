/*
 * Shows the saved power level as one of five textures in a box at the top left of the screen.
 * Start sizes the box from screen fractions and reads the level. OnGUI redraws it on every GUI
 * pass.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class indicator_power_s : MonoBehaviour
{
	public Texture2D[] images;

	[HideInInspector]
	public float width;

	[HideInInspector]
	public float height;

	[HideInInspector]
	public float x;

	[HideInInspector]
	public float y;

	public float level;

	private float test_x;

	private float test_y;

	private float test_width;

	private float test_height;

	public indicator_power_s()
	{
		images = new Texture2D[5];
	}

	public virtual void Start()
	{
		x = Screen.width * 0.198f;
		y = Screen.height * 0.05200001f;
		width = Screen.width * 0.1339999f;
		height = Screen.height * 0.08799996f;
		level = UnityBuiltins.parseFloat(PlayerPrefs.GetString("power_level"));
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// Truncation maps stored level 3 to images[3], so the array order must follow the level
		// order.
		GUI.DrawTexture(
			new Rect(x, y, width, height),
			images[(int)level]);
	}
}
