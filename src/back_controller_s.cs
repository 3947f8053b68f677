/*
 * Scrolls and shades the level background each frame: it follows the plane's scroll, eases toward
 * the brightness set_color picks, and applies change_color's tint for a number of frames.
 */
using UnityEngine;

[System.Serializable]
public class back_controller_s : MonoBehaviour
{
	private gg_s my_gg_s;
	private float brightness = 1;
	private float curr_brightness = 1;
	private float[] tint = new float[4];

	public virtual void Start()
	{
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	}

	// the background scrolls by the plane's scroll, darkened or tinted by the attacks
	public virtual void Update()
	{
		Vector2 offset = renderer.material.mainTextureOffset;
		offset.x = offset.x + my_gg_s.scroll / 10;
		renderer.material.mainTextureOffset = offset;
		// Closes a tenth of the gap per frame: going from 1 toward 0.3 it reads 0.93, then 0.867.
		curr_brightness = curr_brightness + (brightness - curr_brightness) / 10;
		// tint[3] counts the tint's remaining frames; the first three entries scale red, green and
		// blue.
		if (tint[3] > 0)
		{
			tint[3]--;
			renderer.material.SetColor("_Color", new Color(tint[0] * curr_brightness, tint[1] * curr_brightness, tint[2] * curr_brightness));
		}
		else
			renderer.material.SetColor("_Color", new Color(curr_brightness, curr_brightness, curr_brightness));
	}

	public virtual void set_color(string value)
	{
		if (value == "black")
			brightness = 0.3f;
		if (value == "norm")
			brightness = 1;
	}

	public virtual void change_color(float[] value)
	{
		tint = (float[])value.Clone();
	}

	public virtual void pause()
	{
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}
}
