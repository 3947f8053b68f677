/*
 * Moves a bullet along its forward axis by speed each frame and destroys it once it is more than
 * 130 units from the camera in z or y, or when an enemy calls enemy_collision.
 */
using UnityEngine;

[System.Serializable]
public class simple_bullet_s : MonoBehaviour
{
	public GameObject my_camera;
	public gg_s gg_s;
	public float speed = 4;

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * speed);
		if (transform.position.z > my_camera.transform.position.z + 130 || transform.position.z < my_camera.transform.position.z - 130)
			Destroy(gameObject);
		if (transform.position.y > my_camera.transform.position.y + 130 || transform.position.y < my_camera.transform.position.y - 130)
			Destroy(gameObject);
	}

	public virtual void enemy_collision()
	{
		Destroy(gameObject);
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
