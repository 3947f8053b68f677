/*
 * Shows a horizontal strip of mission cards, showing star ratings and a lock icon on locked
 * missions. The player scrolls the strip with a controller cursor, the a and d keys, or swipes in
 * the upper half of the screen. Start reads saved progress from PlayerPrefs and centres the strip
 * on the last completed mission. Update changes current_mission, recomputes the target offset
 * start_x, slides drawed_x toward it and spawns a sound when the selection changes. OnGUI draws
 * every card from drawed_x, growing the selected card and shrinking the others a little on each
 * call, while the moga_s component on the object named "moga" supplies cursor and button state.
 */
using UnityEngine;

[System.Serializable]
public class mission_selecter_s : MonoBehaviour
{
    private int i;
    public string my_text;
    public GUIStyle current_font;
    private int total_elements = 21;
    public Texture2D[] all_mission_image = new Texture2D[21];
    public Texture2D blocked;
    /// <summary>
    /// Screen.width/6 is integer division, so the lock icon size is rounded down to a whole pixel;
    /// for example, 1280/6 gives 213.
    /// </summary>
    private float blocked_width = Screen.width/6;
    private float blocked_height = Screen.height/6;
    public Texture2D back;
    /// <summary>
    /// all_image_width, all_image_height, scale and all_stars are indexed by the same loops that
    /// run over all_mission_image, so each must be at least as long as that array.
    /// </summary>
    private float[] all_image_width = new float[21];
    private float[] all_image_height = new float[21];
    private float[] scale = new float[21];
    public int current_mission;
    private float mission_image_width= Screen.width/2;
    private float mission_image_height = Screen.height/2;
    private float start_x = Screen.width/2 - (Screen.width/2)/2f;
    private float drawed_x;
    private float drawed_y;
    private float touch_x;
    private float touch_y;
    private string now_clear;
    private float selecter_y = Screen.height*0.12f;
    public Texture2D star_0;
    public Texture2D star_1;
    public Texture2D star_2;
    public Texture2D star_3;
    private float[] all_stars = new float[21];
    private float star_y;
    public GameObject sound_mission_select;
    private float pre_miss;
    private moga_s moga_s;
    private int moga_dir_rel;

    public void Start()
    {
        moga_s = (moga_s) GameObject.Find("moga").GetComponent(typeof(moga_s));
        // Each card is a 4.5th of the screen width, so about four and a half cards fit across. On
        // a 1280x720 screen a card is 284.4 by 313.0.
        mission_image_width = Screen.width/4.5f;
        mission_image_height = Screen.height/2.3f;
        // "level_clear" holds, as a string, the highest card index drawn without a lock. An empty
        // value, as on a first run, is replaced by "0" and saved, which leaves only card 0
        // unlocked.
        now_clear = PlayerPrefs.GetString("level_clear");
        if(now_clear == string.Empty)
        {
            now_clear = "0";
            PlayerPrefs.SetString("level_clear", "0");
        }
        // The saved "last_completed" value is parsed as a float and truncated to an int, then
        // capped at 20, the last index of a 21-card strip.
        current_mission = (int) UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("last_completed"));
        if(current_mission > 20)
        {
            current_mission = 20;
        }
        // start_x places the selected card at the screen's centre: half the screen, minus half a
        // card, minus one card width per earlier card. For example, at 1280 wide with
        // current_mission 2, the result is 640 - 142.2 - 568.9 = -71.1.
        start_x = Screen.width/2 - (mission_image_width)/2;
        start_x = start_x - current_mission*mission_image_width;
        // drawed_x starts on its target, so the strip does not slide on the first frame.
        drawed_x = start_x;
        for (i = 0; i < all_mission_image.Length; i = i + 1)
        {
            all_image_width[i] = mission_image_width;
            all_image_height[i] = mission_image_height;
            scale[i] = 1;
            // Star counts are read per card from keys made of "star_level" plus the index, such as
            // "star_level3".
            all_stars[i] = UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("star_level" + i));
        }
        // selecter_y is 12% of the screen height, so 4.15 times it puts the stars at 0.498 of the
        // height.
        star_y = selecter_y*4.15f;
        // pre_miss starts equal to the selection, so the first Update plays no select sound.
        pre_miss = current_mission;
    }
    public void Update()
    {
        moga_dir_rel = moga_dir_rel + 1;
        // When cursor_x is right of centre and cursor_y is under half the screen height, any of
        // the four face buttons moves the selection one card right, up to the last card. All four
        // flags are cleared so the same press is not counted again.
        if(!(moga_s.cursor_x <= Screen.width/2))
        {
            if(!(moga_s.cursor_y >= Screen.height/2))
            {
                if(moga_s.button_value_a == 1 || moga_s.button_value_b == 1 || moga_s.button_value_x == 1 || moga_s.button_value_y == 1)
                {
                    moga_s.button_value_a = 0;
                    moga_s.button_value_b = 0;
                    moga_s.button_value_x = 0;
                    moga_s.button_value_y = 0;
                    if(current_mission < all_mission_image.Length-1)
                    {
                        current_mission = current_mission + 1;
                    }
                }
            }
        }
        // The mirror test, for cursor_x left of centre, moves the selection one card left and
        // stops at 0.
        if(!(moga_s.cursor_x >= Screen.width/2))
        {
            if(!(moga_s.cursor_y >= Screen.height/2))
            {
                if(moga_s.button_value_a == 1 || moga_s.button_value_b == 1 || moga_s.button_value_x == 1 || moga_s.button_value_y == 1)
                {
                    moga_s.button_value_a = 0;
                    moga_s.button_value_b = 0;
                    moga_s.button_value_x = 0;
                    moga_s.button_value_y = 0;
                    if(current_mission > 0)
                    {
                        current_mission = current_mission - 1;
                    }
                }
            }
        }
        // The a and d keys step the selection left and right, clamped to 0 and the last card.
        if(Input.GetKeyDown ("a"))
        {
            if(current_mission > 0)
            {
                current_mission = current_mission - 1;
            }
        }
        if(Input.GetKeyDown ("d"))
        {
            if(current_mission < all_mission_image.Length-1)
            {
                current_mission = current_mission + 1;
            }
        }
        Touch[] touches = Input.touches;
        foreach (Touch touch in touches)
        {
            // Touch y counts up from the bottom, so this test passes only for touches in the upper
            // half of the screen.
            if(touch.position.y > (Screen.height/2))
            {
                // touch_x holds where the swipe began, and 0 means no swipe is armed. A drag more
                // than 10 pixels right selects the previous card and one more than 10 pixels left
                // selects the next; either clears touch_x. For example, a touch that began at 500
                // and moved to 515 gives 15, which is over 10, so current_mission drops by one.
                if(touch.phase == TouchPhase.Began)
                {
                    touch_x = touch.position.x;
                }
                if(touch.phase == TouchPhase.Moved)
                {
                    if(!(touch_x == 0))
                    {
                        if(!(touch_x >= touch.position.x))
                        {
                            if(!((touch.position.x - touch_x) <= 10))
                            {
                                if(current_mission > 0)
                                {
                                    current_mission = current_mission - 1;
                                    touch_x = 0;
                                }
                            }
                        }
                        if(!(touch_x <= touch.position.x))
                        {
                            if(!((touch_x - touch.position.x) <= 10))
                            {
                                if(current_mission < all_mission_image.Length -1)
                                {
                                    current_mission = current_mission + 1;
                                    touch_x = 0;
                                }
                            }
                        }
                    }
                }
            }
        }
        start_x = Screen.width/2 - (mission_image_width)/2;
        start_x = start_x - (current_mission)*mission_image_width;
        // drawed_x moves 25.3 pixels per frame toward start_x and snaps to it when it would
        // overshoot; on arrival touch_x takes the current touch's x, re-arming swipes. When
        // drawed_x already equals start_x, the else branch subtracts and snaps straight back, so
        // at rest touch_x is re-read every frame and a swipe must cover more than 10 pixels
        // between two frames.
        if(drawed_x < start_x)
        {
            drawed_x = drawed_x + 25.3f;
            if(drawed_x > start_x)
            {
                drawed_x = start_x;
                foreach (Touch touch in touches)
                {
                    touch_x = touch.position.x;
                }
            }
        }
        else
        {
            drawed_x = drawed_x - 25.3f;
            if(drawed_x < start_x)
            {
                drawed_x = start_x;
                foreach (Touch touch in touches)
                {
                    touch_x = touch.position.x;
                }
            }
        }
        // Any change of selection, from any input, spawns the select sound once, with its volume
        // from the saved "sound_value".
        if(pre_miss != current_mission)
        {
            pre_miss = current_mission;
            ((GameObject)Instantiate(sound_mission_select, transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
        }
    }
    public void OnGUI()
    {
        // Resets the tint to opaque white so the textures draw in their own colours.
        GUI.color = new Color(1, 1, 1, 1);
        GUI.depth = 2;
        for (i = 0; i < all_mission_image.Length; i = i + 1)
        {
            float curr_x;
            // Each card sits one card width after the previous one, so once the slide ends the
            // card at current_mission lands at start_x.
            curr_x = drawed_x + (i) * mission_image_width;
            // The selected card grows by 0.01 per OnGUI call until it reaches 1.1, and the other
            // cards shrink toward 0.9. OnGUI can run several times per frame, so the speed of this
            // change follows GUI events rather than frames.
            if(i == current_mission)
            {
                if(!(scale[i] >= 1.1f))
                {
                    scale[i] = scale[i] + 0.01f;
                }
            }
            else
            {
                if(!(scale[i] <= 0.9f))
                {
                    scale[i] = scale[i] - 0.01f;
                }
            }
            GUIUtility.ScaleAroundPivot(new Vector2(scale[i], scale[i]), new Vector2(curr_x + mission_image_width/2, selecter_y + mission_image_height/2));
            GUI.DrawTexture(new Rect(curr_x, selecter_y, all_image_width[i], all_image_height[i]), all_mission_image[i]);
            // all_stars values of 1, 2 or 3 pick the matching star texture, drawn across 67% of
            // the card's width, and any other value draws none.
            if(all_stars[i] != 0)
            {
                if(all_stars[i] == 1)
                {
                    GUI.DrawTexture(new Rect(curr_x + all_image_width[i]*0.18f, star_y, all_image_width[i]*0.67f, all_image_height[i]/5), star_1);
                }
                if(all_stars[i] == 2)
                {
                    GUI.DrawTexture(new Rect(curr_x + all_image_width[i]*0.18f, star_y, all_image_width[i]*0.67f, all_image_height[i]/5), star_2);
                }
                if(all_stars[i] == 3)
                {
                    GUI.DrawTexture(new Rect(curr_x + all_image_width[i]*0.18f, star_y, all_image_width[i]*0.67f, all_image_height[i]/5), star_3);
                }
            }
            // A card whose index is greater than the "level_clear" value gets the lock icon
            // centred on it. For example, with "2" saved, cards 3 to 20 are locked.
            if(!(UnityScript.Lang.UnityBuiltins.parseFloat(now_clear) >= i))
            {
                GUI.DrawTexture(new Rect(curr_x + mission_image_width/2 - blocked_width/2, selecter_y + mission_image_height/2 - blocked_height/2, blocked_width, blocked_width), blocked);
            }
            // Resetting GUI.matrix undoes this card's scale, so the scales do not compound onto
            // the next card.
            GUI.matrix = Matrix4x4.identity;
        }
        GUIUtility.ScaleAroundPivot(new Vector2(1.6f, 1.6f), new Vector2(30, Screen.height - 100));
        GUI.matrix = Matrix4x4.identity;
    }
    public void Main()
    {
        Application.targetFrameRate = 40;
    }
}
