/*
 * A spinning piece that arcs up and then falls while moving toward negative z, and removes itself
 * after 100 frames. When it starts, it spawns an effect 30 units along x, sized 1.5.
 */
using UnityEngine;

[System.Serializable]
public class boss4_top_s : MonoBehaviour {
	// fields
	private float up = 5;
	private float gravity;
	public GameObject exp;
	private int step = 0;

	// Methods
	public virtual void Start () {
		GameObject go = (GameObject)Instantiate(exp,transform.position + new Vector3(30,0,0),Quaternion.Euler(0,0,0));
		go.SendMessage("set_size",1.5f);
	}

	// Update is called once per frame
	public virtual void Update () {
		transform.Rotate(10,0,10);
		// Gravity builds by -0.3 each frame and is added together with the constant up of 5. The
		// net vertical step on frame n is about 5 - 0.3n, so the piece rises until roughly frame
		// 17 and then falls.
		gravity -= 0.3f;
		Vector3 pos = transform.position;
		pos.y = transform.position.y + gravity;
		transform.position = pos;
		pos = transform.position;
		pos.y = transform.position.y + up;
		transform.position = pos;
		pos = transform.position;
		pos.z = transform.position.z - 4;
		transform.position = pos;
		step++;
		if(step == 100){
			Destroy(gameObject);
		}
	}

	public virtual void pause () {
		enabled = false;
	}

	public virtual void play () {
		enabled = true;
	}

	public virtual void Main () {
	}
}
