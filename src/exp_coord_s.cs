/*
 * Shifts the object by bias on z at start; a set_size message fixes both particle sizes at 70
 * times the value.
 */
using UnityEngine;

public class exp_coord_s : MonoBehaviour {
	public float bias;
	public virtual void Start ()
	{
		Vector3 new_pos=transform.position;
		new_pos.z+=bias;
		transform.position=new_pos;
	}
	
	public virtual void Update ()
	{

	}
	public virtual void set_size(float size)
	{
		gameObject.particleEmitter.minSize=70*size;
		gameObject.particleEmitter.maxSize=70*size;
	}
}
