/*
 * Draws a large image in the upper middle of the screen, sized from screen fractions. It reads no
 * input.
 */
using System;
using UnityEngine;

[Serializable]
public class rateme_text_s : MonoBehaviour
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
    /// <summary>
    /// Nothing here changes scale, so OnGUI always draws the image at its natural size.
    /// </summary>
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

    public virtual void Start()
    {
        // On a 1000 by 800 screen the image covers roughly x 262 to 696 and y 96 to 411.
        x = Screen.width * 0.2620002F;
        y = Screen.height * 0.1199999F;
        width = Screen.width * 0.4340005F;
        height = Screen.height * 0.3940004F;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width)
        {
            float offset = mask_width - width;
            mask_x -= offset / 2;
        }

        if (mask_height != height)
        {
            float offset2 = mask_height - height;
            mask_y -= offset2 / 2;
        }
    }

    public virtual void OnGUI()
    {
        // The pivot is the rectangle centre, so any scale other than 1 would grow the image evenly
        // on all sides.
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }

    /// <summary>
    /// This method only logs a marker line to the console.
    /// </summary>
    public virtual void press()
    {
        print("!!!!!!!!!!!!!!!!!!");
    }

    public virtual void Main()
    {
    }
}
