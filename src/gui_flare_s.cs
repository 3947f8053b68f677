/*
 * A flare texture drawn in screen space that is thrown upward with a random strength and drift,
 * then falls under growing gravity. It is destroyed once below the screen.
 */
using UnityEngine;

[System.Serializable]
public class gui_flare_s : MonoBehaviour
{
	public Texture2D flare;
	float gravity;
	float up_power = 4;

	public float y;
	public float x;
	float width;
	float height;

	float side;

	void  Start ()
	{
		width = Screen.width*0.1f;
		height = Screen.height*0.14f;

		up_power += Random.value*4;

		side = -3+Random.value*6;
	}
	
	void  Update ()
	{
		gravity += 0.4f;

		// The net speed downward is gravity minus up_power; with up_power 6 the flare rises for 15
		// frames before falling.
		y += gravity;
		y -= up_power;

		x += side;

		if(y > Screen.height)
			Destroy(gameObject);
	}

	public virtual void  pause ()
	{
		this.enabled = false;
	}
	
	public virtual void  play ()
	{
		this.enabled = true;
	}

	void OnGUI()
	{
		GUI.depth = 1;
		GUI.DrawTexture(new Rect(x,y,width,height),flare);

	}
}
