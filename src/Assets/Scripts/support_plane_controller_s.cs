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
    private float speed_z = 0.4f;
    private float speed_y;
    private int rel;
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
        Vector3 _tmp1;
        simple_bullet_s _tmp2;
        float _tmp3;
        Vector3 _tmp4;
        float _tmp5;
        Vector3 _tmp6;
        float _tmp7;
        Vector3 _tmp8;
        float _tmp9;
        Vector3 _tmp10;
        float _tmp11;
        Vector3 _tmp12;
        if (step == 30)
        {
            float _tmp0 = 0;
            _tmp1 = new Vector3(_tmp0, my_camera.transform.position.y + 80, my_camera.transform.position.z - 120);
            my_plane = ((GameObject)Object.Instantiate(plane_mesh, _tmp1, Quaternion.Euler(0, 0, 0)));
        }
        if (step >= 30)
        {
            if (my_camera.transform.position.z - my_plane.transform.position.z > 10)
            {
                _tmp3 = my_plane.transform.position.z + (my_camera.transform.position.z - my_plane.transform.position.z) / 20;
                _tmp4 = my_plane.transform.position;
                _tmp4.z = _tmp3;
                my_plane.transform.position = _tmp4;
                _tmp5 = my_plane.transform.position.y + (my_camera.transform.position.y + 30 - my_plane.transform.position.y) / 10;
                _tmp6 = my_plane.transform.position;
                _tmp6.y = _tmp5;
                my_plane.transform.position = _tmp6;
            }
            else
            {
                _tmp7 = my_plane.transform.position.z + 0.4f;
                _tmp8 = my_plane.transform.position;
                _tmp8.z = _tmp7;
                my_plane.transform.position = _tmp8;
            }
            ++rel;
            if (step < 185 && rel > 5)
            {
                rel = 0;
                _tmp2 = ((GameObject)Object.Instantiate(bullet, my_plane.transform.position, Quaternion.Euler(bullet_angle, 0, 0))).GetComponent("simple_bullet_s") as simple_bullet_s;
                _tmp2.my_camera = my_camera;
                _tmp2.transform.localScale = _tmp2.transform.localScale + new Vector3(1, 0, 0);
                _tmp2.gg_s = this.gg_s;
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
        if (step > 200)
        {
            speed_z += 0.1f;
            _tmp9 = my_plane.transform.position.z + speed_z;
            _tmp10 = my_plane.transform.position;
            _tmp10.z = _tmp9;
            my_plane.transform.position = _tmp10;
            speed_y += 0.03f;
            _tmp11 = my_plane.transform.position.y + speed_y;
            _tmp12 = my_plane.transform.position;
            _tmp12.y = _tmp11;
            my_plane.transform.position = _tmp12;
            my_plane.transform.Rotate(0, 0, speed_y * 10);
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
