/*
 * Scrolls the texture on plane horizontally. The offset advances 0.0714 every second frame and
 * wraps to 0 once past 0.9; pause and play toggle the updates.
 */
using UnityEngine;

[System.Serializable]
public class enemy11_laser_s : MonoBehaviour {
	private float offset=0;
	public GameObject plane;
	private int rel=0;
	private  int random_speed=0;

	// Use this for initialization



	public virtual void Start () {}
	
	// Update is called once per frame
	public virtual void Update () {
		rel+=1;
		if (rel==2){
			offset+=0.0714f;
			rel=0;
		}
		if (offset>0.9f)
			offset=0;
		plane.renderer.material.mainTextureOffset=new Vector2(offset,0);
	}



	public virtual void pause () 
	{enabled=false;}


	public virtual void play () 
	{enabled=true;}
}
