/// <summary>
/// Spins its object 5 degrees around each axis every Update; pause and play toggle this.
/// </summary>
[System.Serializable]
public class skull_ring_s : UnityEngine.MonoBehaviour {
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		transform.Rotate(5, 5, 5);
	}
	
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	}
	
	public virtual void  Main (){
	}
}
