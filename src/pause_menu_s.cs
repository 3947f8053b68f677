/*
 * Pause overlay button that quits to the mission menu. Start sets its rectangle from screen
 * fractions. Update enlarges it and calls press on a new touch, or on the Windows editor or web
 * player a click, inside it. OnGUI draws it scaled about its centre at depth 2. press removes the
 * banner ad, restores normal time and loads the mission menu scene.
 */
using Meelan.Ad;
using System;
using UnityEngine;

[Serializable]
public class pause_menu_s : MonoBehaviour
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
    public float force_scale = 1;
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
        // On a 1000 by 800 screen the button sits near x 698, y 608, width 300 and height 109, at
        // the lower right.
        x = Screen.width * 0.6979981F;
        y = Screen.height * 0.7599973F;
        width = Screen.width * 0.3000003F;
        height = Screen.height * 0.1359999F;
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

    public virtual void Update()
    {
        // Update runs every frame even at time scale 0, so this delay and the input checks still
        // work while the game is paused.
        if (time < 5)
            time++;

        if (time == 5)
        {
            mouse_x = Input.mousePosition.x;
            mouse_y = Screen.height - Input.mousePosition.y;
            // Touch hit-testing is enabled by the first frame in which touch 0 begins, and stays
            // on.
            if (Input.touchCount > 0)
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                    activate = 1;

            if (activate == 1)
            {
                i = 0;
                while (i < Input.touchCount)
                {
                    touch_x = Input.GetTouch(i).position.x;
                    // Touch y is measured from the bottom, so it is flipped to match the top-down
                    // GUI rectangle.
                    touch_y = Screen.height - Input.GetTouch(i).position.y;
                    if (touch_x > mask_x)
                        if (touch_x < mask_x + mask_width)
                            if (touch_y > mask_y)
                                if (touch_y < mask_y + mask_height)
                                {
                                    scale = 1.1F;
                                    print("pressed");
                                    // Only a touch in its Began frame quits. A held finger just
                                    // keeps the button enlarged.
                                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                                        press();
                                }

                    i++;
                }
            }

            // Mouse input is honoured only on these platforms and is tested against the drawn
            // rectangle.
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

                                return;
                            }

                scale = 1;
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = 2;
        if (force_scale > 1)
            GUIUtility.ScaleAroundPivot(new Vector2(force_scale, force_scale), new Vector2(x + width / 2, y + height / 2));
        else
            GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));

        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }

    public virtual void press()
    {
        // The banner loaded by pause_game is removed before the scene changes.
        AdmobAd.Instance().HideBannerAd();
        AdmobAd.Instance().DestroyBannerAd();
        // Time scale is global and outlives the scene load. Left at 0, the menu scene would start
        // frozen.
        Time.timeScale = 1;
        Application.LoadLevel("menu_mission");
    }

    public virtual void Main()
    {
    }
}
