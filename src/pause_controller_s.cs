/*
 * Runs a level's loading screen, background music and pause flow. Update counts frames: for the
 * first 300, OnGUI shows a full-screen loading image and text. After that, a tap on the lower half
 * of the screen dismisses the loading screen, starts the music fade and enables pausing with the
 * escape key or the start button. Start picks a random track, or a boss intro on boss levels,
 * which later gives way to the boss track or to a completion clip after level_completed.
 * pause_game freezes time, sends pause to every object, spawns the overlay prefabs and loads a
 * banner ad.
 */
using Meelan.Ad;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pause_controller_s : MonoBehaviour
{
    public GameObject pause_continue;
    public GameObject pause_menu;
    public GameObject pause_button;
    public GameObject pause_back;
    public GameObject pause_black;
    private GameObject[] all_obj;
    private GameObject curr_obj;
    /// <summary>
    /// This is 0 while playing and 1 once paused. pause_game acts only at 0, and pause_value lets
    /// other objects set it back.
    /// </summary>
    private int pause;
    private int i;
    public AudioClip mus1;
    public AudioClip mus2;
    public AudioClip mus3;
    public AudioClip mus4;
    public AudioClip mus_completed;
    private float max_volume;
    private float curr_volume;
    private float random_mus;
    private AudioClip curr_mus;
    public GameObject sound_superattack;
    public GameObject sound_gg_damage;
    public GameObject sound_gg_exp;
    public int boss_level;
    private int end_mus;
    private int step;
    public AudioClip mus_boss_prepare;
    public AudioClip mus_boss;
    private int step2;
    public GameObject sound_collision;
    public GameObject sound_intro;
    public Texture2D cursor;
    private moga_s moga_s;
    public Texture2D loading_image;
    private int loading_time;
    private int max_loading = 300;
    public int was_loaded;
    private GameObject my_camera;
    private gg_s my_gg_s;
    public Texture2D loading_text;
    public Texture2D tap_to_cont_text;
    private float text_alpha;
    private int was_tap;
    private int alpha_rel;

    public virtual void Start()
    {
        print(Application.loadedLevelName);
        curr_volume = 0;
        UnityEngine.Object.Instantiate(pause_button, transform.position, Quaternion.Euler(0, 0, 0));
        // The music level is stored as a string preference. It becomes the ceiling that
        // curr_volume fades up to.
        max_volume = UnityBuiltins.parseFloat(PlayerPrefs.GetString("music_value"));
        // Random.value lies between 0 and 1, so the ceiling of four times it is 1 to 4. For
        // example, 0.6 gives 2.4 and then 3, which picks mus3. A value of exactly 0 gives 0, which
        // matches no branch and leaves curr_mus unset.
        random_mus = Mathf.Ceil(UnityEngine.Random.value * 4);
        if (random_mus == 1)
            curr_mus = mus1;

        if (random_mus == 2)
            curr_mus = mus2;

        if (random_mus == 3)
            curr_mus = mus3;

        if (random_mus == 4)
            curr_mus = mus4;

        if (boss_level == 1)
            audio.clip = mus_boss_prepare;
        else
            audio.clip = curr_mus;

        audio.Play();
        // The objects named moga, camera and gg are looked up by name and cast. Update and
        // pause_game use them, so each must exist in the scene.
        moga_s = (moga_s)GameObject.Find("moga").GetComponent("moga_s");
        moga_s.cursor_image = cursor;
        my_camera = GameObject.Find("camera");
        my_gg_s = (gg_s)GameObject.Find("gg").GetComponent("gg_s");
        // Time scale is global and survives scene loads. Setting it here undoes a 0 left by an
        // earlier pause.
        Time.timeScale = 1;
    }

    public virtual void Update()
    {
        // loading_time counts frames, not seconds. With max_loading at 300, the tap prompt appears
        // after 300 Updates.
        loading_time++;
        if (loading_time > max_loading)
        {
            // Touch positions count up from the bottom, so only a touch that ends in the lower
            // half of the screen dismisses the loading screen.
            if (Input.touchCount > 0)
                if (Input.GetTouch(0).position.y < Screen.height / 2)
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        was_tap = 1;

            if (was_tap == 1)
            {
                was_loaded = 1;
                // step2 counts frames since the tap. On the first of them the banner is hidden and
                // destroyed, and moga_s.curr_scene is set to pause.
                if (step2 == 0)
                {
                    AdmobAd.Instance().HideBannerAd();
                    AdmobAd.Instance().DestroyBannerAd();
                    moga_s.curr_scene = "pause";
                }

                step2++;
                // At 100 and 500 frames after the tap the banner is removed again, unless the
                // pause menu's continue button exists and needs its banner to stay.
                if (step2 == 100 || step2 == 500)
                    if (GameObject.Find("pause_continue(Clone)") == null)
                    {
                        AdmobAd.Instance().HideBannerAd();
                        AdmobAd.Instance().DestroyBannerAd();
                    }

                if (boss_level == 0)
                    if (end_mus == 0)
                    {
                        // The normal fade-in adds 0.01 per frame, so a max_volume of 0.5 is
                        // reached after about 50 frames.
                        if (curr_volume < max_volume)
                        {
                            curr_volume += 0.01F;
                        }
                    }
                    else
                    {
                        // After level_completed, step counts frames. At 20 the non-looping
                        // completion clip starts, and after that curr_volume climbs back toward
                        // max_volume.
                        step++;
                        if (step < 20)
                        {
                            audio.volume = audio.volume - 0.05F;
                        }

                        if (step == 20)
                        {
                            audio.clip = mus_completed;
                            audio.Play();
                            audio.loop = false;
                        }

                        if (step > 20)
                            if (curr_volume < max_volume)
                            {
                                curr_volume += 0.01F;
                            }
                    }
                else
                    if (end_mus == 0)
                    {
                        if (curr_volume < max_volume)
                        {
                            curr_volume += 0.01F;
                        }

                        // On boss levels, frames 1401 to 1449 after the tap lower curr_volume by
                        // 0.04 per frame while it is above 0. At 1450 the boss track starts at
                        // full max_volume.
                        if (step2 > 1400)
                            if (step2 < 1450)
                                if (curr_volume > 0)
                                {
                                    curr_volume -= 0.04F;
                                }

                        if (step2 == 1450)
                        {
                            audio.clip = mus_boss;
                            audio.Play();
                            curr_volume = max_volume;
                        }

                        // This 0.05 per frame rise only has an effect once curr_volume has been
                        // lowered below max_volume, for example by music_down.
                        if (step2 > 1450)
                            if (curr_volume < max_volume)
                            {
                                curr_volume += 0.05F;
                            }
                    }
                    else
                    {
                        step++;
                        if (step < 20)
                        {
                            audio.volume = audio.volume - 0.05F;
                        }

                        if (step == 20)
                        {
                            audio.clip = mus_completed;
                            audio.Play();
                            audio.loop = false;
                        }

                        if (step > 20)
                            if (curr_volume < max_volume)
                            {
                                curr_volume += 0.01F;
                            }
                    }

                // Once the tap has happened, curr_volume is the value applied to the source every
                // frame.
                audio.volume = curr_volume;
                if (Input.GetKeyDown("escape") || moga_s.button_value_start == 1)
                {
                    moga_s.button_value_start = 0;
                    // Pausing is refused while the stats GUI exists or the player is dead. The
                    // start button flag is cleared either way, so one press cannot pause later.
                    if (GameObject.Find("stat_gui(Clone)") == null)
                        if (my_gg_s.dead == 0)
                            pause_game();
                }
            }
        }

        // Until the tap, the camera receives load_time every frame.
        if (was_tap == 0)
            my_camera.SendMessage("load_time");

        // This is a 20-frame cycle. Frames 1 to 9 lower text_alpha by 0.1, frames 11 to 19 raise
        // it, and frame 20 resets it to 1. From the second cycle on, the prompt pulses between 1
        // and about 0.1.
        alpha_rel++;
        if (alpha_rel < 10)
        {
            text_alpha -= 0.1F;
        }

        if (alpha_rel > 10)
        {
            text_alpha += 0.1F;
        }

        if (alpha_rel == 20)
        {
            alpha_rel = 0;
            text_alpha = 1;
        }
    }

    public virtual void pause_value(int value)
    {
        pause = value;
    }

    public virtual void pause_game()
    {
        if (pause == 0)
        {
            pause = 1;
            // A time scale of 0 halts scaled motion and physics. Update and OnGUI still run, so
            // the pause overlay keeps responding.
            Time.timeScale = 0;
            moga_s.cursor_x = Screen.width / 2;
            moga_s.cursor_y = Screen.height / 2;
            // FindObjectsOfType returns active objects only. DontRequireReceiver lets objects
            // without a pause method be skipped without errors, and the controller is excluded by
            // its name.
            all_obj = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
            foreach (GameObject obj in all_obj)
            {
                if (obj.name != "pause_controller")
                    obj.SendMessage("pause", SendMessageOptions.DontRequireReceiver);
            }

            UnityEngine.Object.Instantiate(pause_continue, transform.position, transform.rotation);
            UnityEngine.Object.Instantiate(pause_menu, transform.position, transform.rotation);
            UnityEngine.Object.Instantiate(pause_back, transform.position, transform.rotation);
            UnityEngine.Object.Instantiate(pause_black, transform.position, transform.rotation);
            // This banner is the one that the checks at frames 100 and 500 leave in place while
            // pause_continue(Clone) exists.
            AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Top);
        }
    }

    public virtual void music_down()
    {
        // Drops the music to silence. Update then raises it back toward max_volume at the step of
        // whichever phase is running.
        curr_volume = 0;
    }

    public virtual void level_completed()
    {
        // Switches Update to the fade-out and completion clip sequence from the next frame on.
        end_mus = 1;
    }

    public virtual void OnGUI()
    {
        if (was_loaded == 0)
        {
            // Lower depth draws on top, so at -20 the loading screen covers GUI drawn at the
            // buttons' depths of 0 and 2.
            GUI.depth = -20;
            GUI.color = new Color(1, 1, 1, 1);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loading_image);
            if (loading_time > max_loading)
            {
                GUI.color = new Color(1, 1, 1, text_alpha);
                GUI.DrawTexture(new Rect(Screen.width * 0.3120003F, Screen.height * 0.8679959F, Screen.width * 0.3840004F, Screen.height * 0.1319999F), tap_to_cont_text);
            }
            else
                GUI.DrawTexture(new Rect(Screen.width * 0.3700004F, Screen.height * 0.8399963F, Screen.width * 0.2600002F, Screen.height * 0.154F), loading_text);

            // Colour is reset to opaque so the prompt's alpha does not carry into later GUI calls.
            GUI.color = new Color(1, 1, 1, 1);
        }
    }

    public virtual void Main()
    {
    }
}
