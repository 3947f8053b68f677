/*
 * Plays a boss wreck sequence: for the first 300 frames it spawns an explosion near the body every
 * 11 frames, dims the body by 0.3 and sets quake to 10, while the wreck sinks on y.
 */
using UnityEngine;

public class mini_boss_end : MonoBehaviour {
	public GameObject body;
	public GameObject exp;
	private int rel;
	private float clr=1;

	private GameObject my_camera;

	public virtual void Start ()
	{
		my_camera=GameObject.Find("camera");
		my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	}

	private Vector3 pos;

	private gg_s my_gg_s;

	private int step;
	public virtual void Update ()
	{
		body.renderer.material.SetColor("_Color",new Color(clr,clr,clr,1));
		rel++;
		step++;
		if(step<300)
			if(rel==1)
			{
				// rel counts back up from -10 to 1 over 11 frames, giving spawns at steps 1, 12,
				// 23 and so on.
				rel=-10;
				pos=transform.position;
				pos-=new Vector3(0,10,40);
				// The net offset from the object is x +15 to +30, y -10 to +10 and z -40 to +40.
				pos+=new Vector3(15+Random.value*15,Random.value*20,Random.value*80);
				Instantiate(exp,pos,transform.rotation);
				clr-=0.3f;
				my_gg_s.quake=10;
			}
		
		Vector3 new_pos=transform.position;
		// An object named boss4_end(Clone) moves toward negative z instead of sinking.
		if(name !="boss4_end(Clone)")///////////////////std end
		{
			new_pos.y-=1;
		}
		else
		{
			new_pos.z-=1;///////////////also end
		}
		transform.position=new_pos;

		// Removal checks only y, once the object is 100 units below the camera.
		if(transform.position.y<my_camera.transform.position.y-100)Destroy(gameObject);

	}
	public virtual void pause ()
	{
		enabled=false;
	}
	public virtual void play ()
	{
		enabled=true;
	}
}
