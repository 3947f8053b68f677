// Stand-in for the MOGA gamepad wrapper (moga_s, on the object "moga"): a device that is not here.
// No pad is connected: ready is 0 and no button is down; what the scripts write is kept.
[System.Serializable]
public class moga_s : UnityEngine.MonoBehaviour
{
	public int ready;
	public float cursor_x;
	public float cursor_y;
	public int a_pressed;
	public int b_pressed;
	public int x_pressed;
	public int y_pressed;
	public int button_value_a;
	public int button_value_b;
	public int button_value_x;
	public int button_value_y;
	public int button_value_start;
	public UnityEngine.Texture2D cursor_image;
	public string curr_scene;
}
