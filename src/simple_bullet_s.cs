using UnityEngine;

[System.Serializable]
public class simple_bullet_s : MonoBehaviour
{
	public GameObject my_camera;
	public gg_s gg_s;
}
