using UnityEngine;

[System.Serializable]
public class laser_bullet_s : MonoBehaviour
{
	public GameObject left_plane;
	public GameObject right_plane;
	private gg_s my_gg_s;

	public virtual void Start()
	{
		my_gg_s = GameObject.Find("gg").GetComponent("gg_s") as gg_s;
	}

	// the beam goes along with the plane; the enemies work out its damage themselves
	public virtual void Update()
	{
		transform.position = my_gg_s.transform.position;
		Vector2 offset = left_plane.renderer.material.mainTextureOffset;
		offset.x = offset.x - 0.1f;
		left_plane.renderer.material.mainTextureOffset = offset;
		right_plane.renderer.material.mainTextureOffset = offset;
	}

	public virtual void pause()
	{
		enabled = false;
	}

	public virtual void play()
	{
		enabled = true;
	}
}
