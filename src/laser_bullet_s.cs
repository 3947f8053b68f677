using UnityEngine;

[System.Serializable]
public class laser_bullet_s : MonoBehaviour
{
	public GameObject left_plane;
	public GameObject right_plane;
}
