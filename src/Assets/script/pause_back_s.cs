/*
 * Draws one texture as a panel over about the right 37% of the screen, reaching slightly past the
 * top, bottom and right edges. Start fixes its rectangle from screen fractions, and OnGUI draws it
 * at depth 2. Nothing in it reads input.
 */
using UnityEngine;

[System.Serializable]
public class pause_back_s : MonoBehaviour
{
    public Texture2D button_image;
    [HideInInspector]
    public float touch_x;
    [HideInInspector]
    public float touch_y;
    [HideInInspector]
    public float width;
    [HideInInspector]
    public float height;
    [HideInInspector]
    public float mask_width;
    [HideInInspector]
    public float mask_height;
    [HideInInspector]
    public float x;
    [HideInInspector]
    public float y;
    [HideInInspector]
    public float mask_x;
    [HideInInspector]
    public float mask_y;
    private float scale = 1;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;

	public void Start()
	{
		// For example, on a 1280x720 screen the rectangle is 481.3 wide from x 809.0 and 734.4
		// tall from y -4.3.
		x = Screen.width*0.631999f;
		y = Screen.height*-0.006000001f;
		width = Screen.width*0.3760004f;
		height = Screen.height*1.019994f;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if(mask_width != width)
        {
            float mask_difference_x;
            mask_difference_x = (mask_width - width);
            mask_x = mask_x - mask_difference_x/2;
        }
        if(mask_height != height)
        {
            float mask_difference_y;
            mask_difference_y = (mask_height - height);
            mask_y = mask_y - mask_difference_y/2;
        }
    }
    public void OnGUI()
    {
        // Depth 2 draws this panel behind GUI at depth 1, such as pause_continue_s, and in front
        // of depth 3, such as pause_black_s.
        GUI.depth = 2;
        // scale stays at 1 in this class, so this call leaves the drawing at its normal size.
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width/2, y + height/2));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }
    public void Main()
    {
    }
}
