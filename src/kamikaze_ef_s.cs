/*
 * Shifts the texture's x offset by 0.1428 per frame and wraps to 0 once it passes 0.9, so it
 * cycles through seven offsets.
 */
using UnityEngine;

[System.Serializable]
public class kamikaze_ef_s : MonoBehaviour{
	private float tile_x;
	
	public kamikaze_ef_s(){
	}
	public void Start(){
	}
	public void Update(){
		tile_x += 0.1428f;
		if(tile_x > 0.9f) tile_x = 0;
		this.renderer.material.mainTextureOffset = new Vector2(tile_x, 0);
	}
	public void pause(){this.enabled = false;}
	public void play(){this.enabled = true;}
}
