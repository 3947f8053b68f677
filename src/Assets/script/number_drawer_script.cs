/*
 * Draws a string of digits as textures with IMGUI. The layout is worked out only when text
 * changes, and OnGUI redraws the cached positions on every call. Each digit becomes a cached
 * position and image, "*" starts a new line, a space advances one slot, and any other character is
 * skipped. pause and play switch the component off and on.
 */
using UnityEngine;

[System.Serializable]
public class number_drawer_script : MonoBehaviour
{
	public Texture2D[] all_eng_char_img = new Texture2D[10];
	private string[] all_eng_char_str;
	public string text = "hello";
	private string pre_text;
	private int i;
	private int i2;
	public float x = 300;
	public float y = 300;
	public int char_width = 30;
	public int char_height = 30;
	public int char_space_w = 30;
	public int char_space_h = 30;
	private int step;
	private int curr_x;
	private int curr_y;
	/// <summary>
	/// Each cache slot holds one drawn digit, and step is the number of slots filled.
	/// </summary>
	private int[] cache_x = new int[100];
	private int[] cache_y = new int[100];
	private Texture2D[] cache_img = new Texture2D[100];

    public void Start()
    {
        // The index of a digit in this table selects the texture at the same index in
        // all_eng_char_img, so texture 0 must show the digit 0.
        all_eng_char_str = new string[]{"0", "1", "2", "3", "4", "5", "6", "7", "8", "9"};
    }
    public void Update()
    {
        // Comparing against pre_text means layout runs once per change. pre_text starts null, so
        // the first Update always lays out.
        if(pre_text != text)
        {
            curr_x = (int) x;
            curr_y = (int) y;
            step = 0;
            for (i = 0; i < text.Length; i = i + 1)
            {
                if(text.Substring(i, 1) == "*")
                {
                    curr_x = (int) x;
                    curr_y = curr_y + char_space_h;
                }
                if(text.Substring(i, 1) == " ")
                {
                    curr_x = curr_x + char_space_w;
                }
                for (i2 = 0; i2 < 10; i2 = i2 + 1)
                {
                    if(text.Substring(i, 1) == all_eng_char_str[i2])
                    {
                        cache_x[step] = curr_x;
                        cache_y[step] = curr_y;
                        cache_img[step] = all_eng_char_img[i2];
                        step = step + 1;
                        curr_x = curr_x + char_space_w;
                        // After a "1" the pen moves back half a space, so that digit sits closer
                        // to its neighbours. For example, with char_space_w 30, "11" places its
                        // glyphs at x and x+15.
                        if(i2 == 18 || i2 == 1)
                        {
                            curr_x = curr_x - char_space_w/2;
                        }
                    }
                }
            }
            pre_text = text;
        }
    }
    public void OnGUI()
    {
        // A depth of -10 draws the digits in front of GUI that uses a higher depth, such as the
        // pause layers at depths 1 to 3.
        GUI.depth = -10;
        for (i = 0; i < step; i = i + 1)
        {
            GUI.DrawTexture(new Rect(cache_x[i], cache_y[i], char_width, char_height), cache_img[i]);
        }
    }
    /// <summary>
    /// Disabling the component stops both Update and OnGUI, so the digits disappear until play
    /// re-enables it.
    /// </summary>
    public void pause()
    {
        enabled = false;
    }
    public void play()
    {
        enabled = true;
    }
    public void Main()
    {
    }
}
