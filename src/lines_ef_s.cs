/*
 * Places a lines object at x 70, z 120 and a random height, then moves it along z at 4 to 8 units
 * per frame in a direction chosen by coin flip.
 */
using UnityEngine;

[System.Serializable]
public class lines_ef_s : MonoBehaviour
{
	float speed;
	float dir;
	float z;

	void Start ()
	{
		speed = 4+Random.value*4;
		dir = Random.value;
		Vector3 position = transform.position;
		position.y = -33-Random.value*145;
		position.x = 70;
		position.z = 120;
		transform.position = position;
	}
	
	void Update ()
	{
		if(dir > 0.5f)
		{
			Vector3 position = transform.position;
			position.z = position.z-speed;
			transform.position = position;
			z = z-speed;
		}
		else
		{
			Vector3 position = transform.position;
			position.z = position.z+speed;
			transform.position = position;
			z = z+speed;
		}

		// z is the offset travelled from the start, not the world z; at speed 5 it passes 70 on
		// the 15th frame and the object is destroyed.
		if(z < -70 || z > 70)	Destroy(gameObject);
	}

	public virtual void  pause ()
	{
		this.enabled = false;
	}
	
	public virtual void  play ()
	{
		this.enabled = true;
	}
}
