/*
 * Spins its object every frame by the inspector-set x, y and z angles; pause and play switch the
 * spin off and on.
 */
using UnityEngine;

[System.Serializable]
public class blade_rot_s : MonoBehaviour{
	public float x;
	public float y;
	public float z;
	
	public blade_rot_s(){
	}
	public void Start(){
	}
	public void Update(){
		this.transform.Rotate(x,y,z);
	}
	public void pause(){this.enabled = false;}
	public void play(){this.enabled = true;}
}
