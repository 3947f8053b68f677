using UnityEngine;

[System.Serializable]
public class boss7_fire_ef : MonoBehaviour
{
    private float offset;

	private int rel;

	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	  rel ++;	
	  
	  // Advances the texture one twelfth every third Update call, wrapping to zero once past 0.9.
	  if(rel==3){
		rel = 0;
		offset += 0.0833f;
		if(offset > 0.9f ) offset = 0;	
			
		renderer.material.mainTextureOffset = new Vector2(offset,0);
	  }
	}
	
	public void pause(){
		enabled = false;
	}
	
	public void play(){
		enabled = true;
	}
}
