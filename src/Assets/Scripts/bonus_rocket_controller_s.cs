/*
 * Runs a rocket strike timed in frames. At frame 50 it spawns a rocket 80 above and 100 behind the
 * camera on z, then moves it by +2.2 z and -2 y each frame until it is more than 100 below the
 * camera. After a short wait it spawns bonus_rocket_exp at the camera's y and z and destroys
 * itself. step counts all frames, and exp_step, once nonzero, counts frames since the rocket was
 * removed.
 */
using UnityEngine;

[System.Serializable]
public class bonus_rocket_controller_s : MonoBehaviour
{
    public GameObject rocket;
    public GameObject bonus_rocket_exp;
    private int step = 0;
    private int exp_step = 0;
    private GameObject my_camera;
    private GameObject my_rocket;
    private Vector3 pos;
    public virtual void Start()
    {
        my_camera = GameObject.Find("camera");
    }

    public virtual void Update()
    {
        ++step;
        if (step == 50)
        {
            // x is fixed at 0, while y and z follow the camera's position at that frame.
            pos = new Vector3(0, my_camera.transform.position.y + 80, my_camera.transform.position.z - 100);
            my_rocket = ((GameObject)Object.Instantiate(rocket, pos, Quaternion.Euler(-45, 0, 0)));
        }
        // my_rocket is set at frame 50, before this branch first runs at frame 51. exp_step == 0
        // keeps the rocket moving only until it is destroyed.
        if (step > 50 && exp_step == 0)
        {
            Vector3 position = my_rocket.transform.position;
            position.z = my_rocket.transform.position.z + 2.2f;
            my_rocket.transform.position = position;
            position = my_rocket.transform.position;
            position.y = my_rocket.transform.position.y - 2;
            my_rocket.transform.position = position;
            if (my_rocket.transform.position.y < my_camera.transform.position.y - 100)
            {
                Object.Destroy(my_rocket);
                ++exp_step;
            }
        }
        // exp_step becomes 1 when the rocket is destroyed and is bumped to 2 in the same frame, so
        // the explosion appears 8 frames later, when it reaches 10.
        if (exp_step > 0)
        {
            ++exp_step;
            if (exp_step == 10)
            {
                pos = new Vector3(0, my_camera.transform.position.y, my_camera.transform.position.z);
                Object.Instantiate(bonus_rocket_exp, pos, Quaternion.Euler(0, 0, 0));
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
