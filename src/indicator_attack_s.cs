/*
 * Shows the saved attack upgrade level as one of five textures in a box near the screen's right
 * edge. Start sizes the box as fractions of the screen and reads the level. OnGUI redraws it on
 * every GUI pass, and the super attack shop button raises level directly after a purchase.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class indicator_attack_s : MonoBehaviour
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

	public indicator_attack_s()
	{
		images = new Texture2D[5];
	}

	public virtual void Start()
	{
		x = Screen.width * 0.785997f;
		y = Screen.height * 0.5979994f;
		width = Screen.width * 0.1399999f;
		height = Screen.height * 0.09399995f;
		level = UnityBuiltins.parseFloat(PlayerPrefs.GetString("attack_level"));
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// The float level is truncated to an array index, so saved levels 0 to 4 select images 0
		// to 4.
		GUI.DrawTexture(
			new Rect(x, y, width, height),
			images[(int)level]);
	}
}
