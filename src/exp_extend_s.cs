/*
 * Spawns eight explosions at fixed frames from 1 to 80, each offset randomly by up to 10 on y and
 * z and setting the player's quake to 3, then destroys itself at frame 90.
 */
using UnityEngine;

public class exp_extend_s : MonoBehaviour {
	public GameObject exp1;
	public GameObject exp2;
	
	public virtual void Start ()
	{
		my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	}
	
	private int step;
	private gg_s my_gg_s;
	public virtual void Update ()
	{
		step++;
		if(step==1||step==6||step==15||step==20||step==24||step==40||step==60||step==80)
		{
			Instantiate(exp1,transform.position+new Vector3(0,-10+Random.value*20,-10+Random.value*20),
		                  Quaternion.Euler(0,0,0));
			my_gg_s.quake=3;
		}
		if(step==90)Destroy(gameObject);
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
