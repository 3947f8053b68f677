/*
 * Fades its plane's colour alpha from 1 by 0.08 per frame and destroys itself on the 13th frame,
 * when alpha falls below 0.
 */
using UnityEngine;

[System.Serializable]
public class kamikaze_blur_s : MonoBehaviour{
	public GameObject plane;
	private float alpha;
	
	public kamikaze_blur_s(){
		alpha = 1;
	}
	public void Start(){
	}
	public void Update(){
		alpha -= 0.08f;
		plane.renderer.material.SetColor("_Color", new Color(1, 1, 1, alpha));
		if(alpha <= 0) Destroy(this.gameObject);
	}
	public void pause(){this.enabled = false;}
	public void play(){this.enabled = true;}
}
