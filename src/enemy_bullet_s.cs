/*
 * Moves an enemy bullet along its local forward axis, removes it outside a box around the camera
 * or beyond 80 on x, and damages the player on contact.
 */
using UnityEngine;

public class enemy_bullet_s : MonoBehaviour
{
	public int speed=4;
	public GameObject my_camera;
	public gg_s my_gg_s;
	public  float size;

	private int step;
	private float my_koeff=10;


	public virtual void Start ()
	{
		// The base factor of 10 becomes 4 on easy, 7.5 on normal and 12 on hard. A bullet with z
		// scale 2 on hard deals 24.
		if(my_gg_s.diff==1)my_koeff*=0.4f;
		if(my_gg_s.diff==2)my_koeff*=0.75f;
		if(my_gg_s.diff==3)my_koeff*=1.2f;
	}


	public virtual void Update ()
	{
	 	transform.Translate(Vector3.forward*speed); 

		if(transform.position.z>my_camera.transform.position.z+130)Destroy(gameObject);
		if(transform.position.y>my_camera.transform.position.y+130)Destroy(gameObject);
		if(transform.position.y<my_camera.transform.position.y-130)Destroy(gameObject);
		if(transform.position.z<my_camera.transform.position.z-130)Destroy(gameObject);

		if(collision(gameObject,my_gg_s.gameObject,(int)size))
		{
			// The bullet is destroyed on contact even when the aura or invisibility stops the
			// damage.
			if(my_gg_s.kamikaze_aura==null)
				if(my_gg_s.invisibility<=0)
				my_gg_s.hp-=my_koeff*transform.localScale.z;
			Destroy(gameObject);
		}
		step++;
		if(transform.position.x>80||transform.position.x<-80)
		{
			Destroy(gameObject);
			print("destroy by X");
		}
	}
	public virtual void pause ()
	{
		enabled=false;
	}
	public virtual void play ()
	{
		enabled=true;
	}
	/// <summary>
	/// Ignores x. size arrives truncated to int, so a size of 5.9 tests against 5.
	/// </summary>
	public virtual bool collision(GameObject obj1,GameObject obj2,int size)
	{
		bool result;
		result=false;
		float x;
		float y;

		x=Mathf.Abs(obj1.transform.position.z-obj2.transform.position.z);
		y=Mathf.Abs(obj1.transform.position.y-obj2.transform.position.y);
		if((y<size)&&(x<size))  
		{
			result=true;
		}
		return result;
	}
	public virtual void hp_down(float value)
	{
		Destroy(gameObject);
	}
}
