/*
 * Plays a falling wreck: every 10 frames it spawns exp at a random spot around the object, darkens
 * body by 0.3 and sets my_gg_s.quake to 5, while the object sinks one unit per frame until it is
 * destroyed 200 units below the camera.
 */
using System;

[Serializable]
public class boss3_end_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject body;
	public UnityEngine.GameObject exp;
	private int rel;
	private float clr = 1;
	private UnityEngine.GameObject my_camera;
	private UnityEngine.Vector3 pos;
	private gg_s my_gg_s;
	
	public virtual void Start()
	{
		my_camera = UnityEngine.GameObject.Find("camera");
		my_gg_s = ((gg_s)UnityEngine.GameObject.Find("gg").GetComponent("gg_s"));
	}
	
	public virtual void Update()
	{
		body.renderer.material.SetColor("_Color", new UnityEngine.Color(clr, clr, clr, 1));
		rel++;
		if (rel == 5)
		{
			// Resetting to -5 instead of 0 spaces the blasts 10 frames apart.
			rel = -5;
			pos = this.transform.position;
			// Together with the next line this picks a spot offset by 15 to 30 in x, -50 to 50 in
			// y and -40 to 40 in z.
			pos -= new UnityEngine.Vector3(0, 50, 40);
			pos += new UnityEngine.Vector3(15 + UnityEngine.Random.value * 15, UnityEngine.Random.value * 100, UnityEngine.Random.value * 80);
			UnityEngine.Object.Instantiate(exp, pos, this.transform.rotation);
			clr -= 0.3f;
			my_gg_s.quake = 5;
		}
		this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y - 1, this.transform.position.z);
		if (this.transform.position.y < this.my_camera.transform.position.y - 200)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void pause()
	{
		this.enabled = false;
	}
	
	public virtual void play()
	{
		this.enabled = true;
	}
	public virtual void Main()
	{
	}
}
