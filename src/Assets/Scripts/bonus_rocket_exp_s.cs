/*
 * Plays a screen-wide blast. Start places the object at x 0, 120 below and 50 ahead on z of the
 * camera, and spawns an explosion sound at 1.2 times gg_s.sound_value. Update grows the object,
 * spins and scrolls its child visuals, raises gg_s.quake, and sets the alpha of a full-screen
 * white overlay drawn in OnGUI. On frame 50 it destroys every object tagged "enemy" and sends
 * hp_down to each "boss". After that, the visuals are hidden and the overlay fades out before the
 * object destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class bonus_rocket_exp_s : MonoBehaviour
{
    private GameObject my_camera;
    public Texture2D white;
    public GameObject mesh;
    public GameObject mesh2;
    public GameObject plane1;
    public GameObject plane2;
    /// <summary>
    /// Overlay opacity read by OnGUI; it rises after frame 15 and falls after frame 50.
    /// </summary>
    private float alpha = 0;
    private int step = 0;
    private gg_s my_gg_s;
    private int i;
    public GameObject sound_exp;
    public virtual void Start()
    {
        my_camera = GameObject.Find("camera");
        Vector3 position = this.transform.position;
        position.y = my_camera.transform.position.y - 120;
        this.transform.position = position;
        position = this.transform.position;
        position.z = my_camera.transform.position.z + 50;
        this.transform.position = position;
        position = this.transform.position;
        position.x = 0;
        this.transform.position = position;
        my_gg_s = (GameObject.Find("gg").GetComponent("gg_s")) as gg_s;
        ((GameObject)Object.Instantiate(sound_exp, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", my_gg_s.sound_value * 1.2f);
    }

    public virtual void Update()
    {
        // quake rises 0.4 per frame while below 4.
        if (my_gg_s.quake < 4)
        {
            my_gg_s.quake = my_gg_s.quake + 0.4f;
        }
        ++step;
        // Scale grows 0.15 per axis per frame while x is below 8; starting from a scale of 1, that
        // takes about 47 frames.
        if (this.transform.localScale.x < 8)
        {
            this.transform.localScale = this.transform.localScale + new Vector3(0.15f, 0.15f, 0.15f);
        }
        // From frame 16 through 50, alpha rises by 0.045 per frame, 35 steps, reaching about
        // 1.575.
        if (step > 15)
        {
            alpha = alpha + 0.045f;
        }
        mesh.renderer.material.mainTextureOffset = mesh.renderer.material.mainTextureOffset + new Vector2(0.01f, 0.01f);
        mesh2.renderer.material.mainTextureOffset = mesh2.renderer.material.mainTextureOffset + new Vector2(0.02f, 0.02f);
        plane1.transform.Rotate(15, 15, 15);
        plane2.transform.Rotate(-15, -15, -15);
        // This runs once, because step equals 50 on one frame only. A boss named "boss4(Clone)"
        // receives 0.07 and every other boss receives 0.15.
        if (step == 50)
        {
            var enemies = GameObject.FindGameObjectsWithTag("enemy");
            for (i = 0;i < enemies.Length;i++)
            {
                Object.Destroy(enemies[i]);
            }
            var bosses = GameObject.FindGameObjectsWithTag("boss");
            for (i = 0;i < bosses.Length;i++)
            {
                if (bosses[i].name == "boss4(Clone)")
                {
                    bosses[i].SendMessage("hp_down", 0.07f);
                }
                else
                {
                    bosses[i].SendMessage("hp_down", 0.15f);
                }
            }
        }
        // From frame 51, alpha drops 0.15 per frame; from about 1.575 it reaches zero or below
        // after 11 frames, at frame 61, which ends the effect.
        if (step > 50)
        {
            mesh.renderer.enabled = false;
            mesh2.renderer.enabled = false;
            plane1.renderer.enabled = false;
            plane2.renderer.enabled = false;
            alpha = alpha - 0.15f;
            if (alpha <= 0)
            {
                Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void pause()
    {
        this.enabled = false;
    }

    public virtual void play()
    {
        this.enabled = true;
    }

    public virtual void OnGUI()
    {
        // GUI.color tints the drawn texture, so alpha sets how strongly the white texture covers
        // the whole screen.
        GUI.color = new Color(1, 1, 1, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), white);
    }

    public virtual void Main()
    {
    }
}
