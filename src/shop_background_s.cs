/*
 * Stretches one backdrop texture over the whole screen and caps the frame rate at 40.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_background_s : MonoBehaviour
{
	public Texture2D background;

	public shop_background_s()
	{
	}

	public virtual void Start()
	{
		Application.targetFrameRate = 40;
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// A higher depth draws behind lower ones, so the depth-3 title is drawn over this.
		GUI.depth = 4;
		GUI.DrawTexture(
			new Rect(0, 0, Screen.width, Screen.height),
			background);
	}
}
