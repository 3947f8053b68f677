/*
 * Shows the saved energy level as one of five textures in a box on the screen's right side. Start
 * sizes the box from screen fractions and reads the level. OnGUI matches the level against fixed
 * half-step values instead of using it as an index.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class indicator_energy_s : MonoBehaviour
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

	public indicator_energy_s()
	{
		images = new Texture2D[5];
	}

	public virtual void Start()
	{
		x = Screen.width * 0.7879969f;
		y = Screen.height * 0.3200003f;
		width = Screen.width * 0.1379999f;
		height = Screen.height * 0.09399995f;
		level = UnityBuiltins.parseFloat(PlayerPrefs.GetString("energy_level"));
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// Levels 1, 1.5, 2, 2.5 and 3 map to images 0 through 4. Halves are exact in float, so a
		// parsed "1.5" matches. Any other value, such as 1.25 or 4, draws nothing.
		if (level == 1)
		{
			GUI.DrawTexture(new Rect(x, y, width, height), images[0]);
		}
		if (level == 1.5f)
		{
			GUI.DrawTexture(new Rect(x, y, width, height), images[1]);
		}
		if (level == 2)
		{
			GUI.DrawTexture(new Rect(x, y, width, height), images[2]);
		}
		if (level == 2.5f)
		{
			GUI.DrawTexture(new Rect(x, y, width, height), images[3]);
		}
		if (level == 3)
		{
			GUI.DrawTexture(new Rect(x, y, width, height), images[4]);
		}
	}
}
