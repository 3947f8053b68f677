/*
 * Shop button that buys one cannon upgrade per tap or click, at 1200 money each, up to level 4.
 * The starting level comes from the weapon_level preference. press takes money from the money
 * object's shop_money_s and spawns the purchase sound with the saved sound volume. It then raises
 * the level held here, on the gun image and on the cannon indicator. Layout and input follow the
 * other buttons' pattern, but scale is cleared at the start of every Update.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_button_cannon_s : MonoBehaviour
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
    public float scale = 1;
    public float force_scale = 1;
    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    /// <summary>
    /// This is the upgrade level press checks against the cap of 4 and raises by 1 on each
    /// purchase.
    /// </summary>
    public float curr_weapon;
    private int time;
    private float mouse_x;
    private float mouse_y;
    private int activate;
    private int i;
    public GameObject sound_buy;

    public virtual void Start()
    {
        x = Screen.width * 0.3540004F;
        y = Screen.height * 0.1019999F;
        width = Screen.width * 0.3140003F;
        height = Screen.height * 0.189F;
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

        // The level is stored as a string preference and parsed here.
        curr_weapon = UnityBuiltins.parseFloat(PlayerPrefs.GetString("weapon_level"));
    }

    public virtual void Update()
    {
        // Clearing scale every frame means the press zoom lasts only while a touch or the mouse is
        // inside, on any platform.
        scale = 1;
        if (time < 5)
            time++;

        if (time == 5)
        {
            mouse_x = Input.mousePosition.x;
            mouse_y = Screen.height - Input.mousePosition.y;
            // Touch hit-testing starts once touch 0 has begun in some frame, and stays on.
            if (Input.touchCount > 0)
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                    activate = 1;

            if (activate == 1)
            {
                i = 0;
                while (i < Input.touchCount)
                {
                    touch_x = Input.GetTouch(i).position.x;
                    touch_y = Screen.height - Input.GetTouch(i).position.y;
                    if (touch_x > mask_x)
                        if (touch_x < mask_x + mask_width)
                            if (touch_y > mask_y)
                                if (touch_y < mask_y + mask_height)
                                {
                                    scale = 1.1F;
                                    print("pressed");
                                    // Only the Began frame of a touch buys. Holding a finger does
                                    // not buy again.
                                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                                        press();
                                }

                    i++;
                }
            }

            // The mouse path is tested only on these platforms and against the drawn rectangle.
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer)
            {
                if (Screen.height - Input.mousePosition.y > y)
                    if (Screen.height - Input.mousePosition.y < y + height)
                        if (Input.mousePosition.x > x)
                            if (Input.mousePosition.x < x + width)
                            {
                                scale = 1.05F;
                                if (Input.GetMouseButton(0))
                                    scale = 1.1F;

                                if (Input.GetMouseButtonDown(0))
                                    press();

                                // Returning keeps the hover or press scale set just above for this
                                // frame.
                                return;
                            }

                scale = 1;
            }
        }
    }

    public virtual void OnGUI()
    {
        if (force_scale > 1)
            GUIUtility.ScaleAroundPivot(new Vector2(force_scale, force_scale), new Vector2(x + width / 2, y + height / 2));
        else
            GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));

        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }

    public virtual void press()
    {
        // GameObject.Find returns null when no object is named money, and the GetComponent call
        // would then throw.
        shop_money_s my_money = (shop_money_s)GameObject.Find("money").GetComponent("shop_money_s");
        // A purchase needs a level below 4 and at least 1200 money. For example, level 3 with 1500
        // money leaves 300 money at level 4, after which presses do nothing. With 1100 money
        // nothing changes.
        if (curr_weapon < 4)
            if (my_money.money >= 1200)
            {
                ((GameObject)UnityEngine.Object.Instantiate(sound_buy, transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
                // Money is taken only after both checks pass, so a failed press costs nothing.
                my_money.money = my_money.money - 1200;
                curr_weapon += 1;
                // The gun image and indicator counters are raised by 1 each, with no cap check of
                // their own here.
                shop_gun_image_s my_gun_image = (shop_gun_image_s)GameObject.Find("gun_image").GetComponent("shop_gun_image_s");
                my_gun_image.curr_weapon = my_gun_image.curr_weapon + 1;
                indicator_cannon_s my_indicator_cannon = (indicator_cannon_s)GameObject.Find("indicator_cannon").GetComponent("indicator_cannon_s");
                my_indicator_cannon.level = my_indicator_cannon.level + 1;
            }
    }

    public virtual void Main()
    {
    }
}
