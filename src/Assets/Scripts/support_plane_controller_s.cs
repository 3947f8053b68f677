/*
 * Scripts a support-plane pass timed in frames. At frame 30 it spawns the plane 80 above and 120
 * behind the camera on z, eases it in, and fires a sweeping fan of bullets until frame 185. After
 * frame 200 it accelerates the plane up and forward while rolling it, and destroys both objects
 * once the plane is 160 ahead of the camera on z. Start sets this object's audio volume from the
 * stored "sound_value" and looks up gg_s, which Update passes to every bullet.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class support_plane_controller_s : MonoBehaviour
{
    private int step = 0;
    private GameObject my_plane;
    public GameObject plane_mesh;
    public GameObject bullet;
    private GameObject my_camera;
    /// <summary>
    /// Forward speed added after frame 200; it grows by 0.1 per frame.
    /// </summary>
    private float speed_z = 0.4f;
    private float speed_y;
    private int rel;
    /// <summary>
    /// Firing pitch in degrees: it rises by 6 per shot before frame 80 and falls by 6 per shot
    /// after.
    /// </summary>
    private int bullet_angle = 30;
    private gg_s gg_s;
    public virtual void Start()
    {
        my_camera = GameObject.Find("camera");
        this.gg_s = (GameObject.Find("gg").GetComponent("gg_s")) as gg_s;
        this.audio.volume = UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value"));
    }

    public virtual void Update()
    {
        ++step;
        simple_bullet_s bullet_s;
        Vector3 position;
        if (step == 30)
        {
            my_plane = ((GameObject)Object.Instantiate(plane_mesh, new Vector3(0, my_camera.transform.position.y + 80, my_camera.transform.position.z - 120), Quaternion.Euler(0, 0, 0)));
        }
        if (step >= 30)
        {
            // While more than 10 units behind the camera on z, the plane closes 1/20 of the z gap
            // and 1/10 of the gap to 30 above the camera each frame; for example, 120 behind gives
            // a 6-unit z step. Once within 10, it only creeps forward 0.4 per frame.
            if (my_camera.transform.position.z - my_plane.transform.position.z > 10)
            {
                position = my_plane.transform.position;
                position.z = my_plane.transform.position.z + (my_camera.transform.position.z - my_plane.transform.position.z) / 20;
                my_plane.transform.position = position;
                position = my_plane.transform.position;
                position.y = my_plane.transform.position.y + (my_camera.transform.position.y + 30 - my_plane.transform.position.y) / 10;
                my_plane.transform.position = position;
            }
            else
            {
                position = my_plane.transform.position;
                position.z = my_plane.transform.position.z + 0.4f;
                my_plane.transform.position = position;
            }
            ++rel;
            // rel resets after exceeding 5, so a shot fires every sixth frame, first at frame 35,
            // until frame 185. The shots before frame 80 use pitches 30 through 72 and leave
            // bullet_angle at 78.
            if (step < 185 && rel > 5)
            {
                rel = 0;
                // Each bullet gets this controller's camera and gg_s references and is widened by
                // 1 on x.
                bullet_s = ((GameObject)Object.Instantiate(bullet, my_plane.transform.position, Quaternion.Euler(bullet_angle, 0, 0))).GetComponent("simple_bullet_s") as simple_bullet_s;
                bullet_s.my_camera = my_camera;
                bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1, 0, 0);
                bullet_s.gg_s = this.gg_s;
                if (step < 80)
                {
                    bullet_angle += 6;
                }
                else
                {
                    bullet_angle -= 6;
                }
            }
        }
        // After frame 200 this adds to the movement above, which still runs. speed_y grows 0.03
        // per frame, and the roll applied each frame is ten times speed_y.
        if (step > 200)
        {
            speed_z += 0.1f;
            position = my_plane.transform.position;
            position.z = my_plane.transform.position.z + speed_z;
            my_plane.transform.position = position;
            speed_y += 0.03f;
            position = my_plane.transform.position;
            position.y = my_plane.transform.position.y + speed_y;
            my_plane.transform.position = position;
            my_plane.transform.Rotate(0, 0, speed_y * 10);
            // Destroys the spawned plane as well as this controller, since the plane is a separate
            // object.
            if (my_plane.transform.position.z > my_camera.transform.position.z + 160)
            {
                Object.Destroy(my_plane);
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

    public virtual void Main()
    {
    }
}
