/*
 * Drives a health pickup that homes toward the "gg" object each frame. When it overlaps that
 * object within 13 units on both z and y, it plays a pickup sound, adds 30 to gg_s.hp with a cap
 * of 100 and destroys itself. Start must run first, because Update dereferences the gg_s reference
 * that Start finds.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class bonus_hp_s : MonoBehaviour
{
    private gg_s my_gg_s;
    public GameObject sound_bonus;
    public virtual void Start()
    {
        my_gg_s = (GameObject.Find("gg").GetComponent("gg_s")) as gg_s;
    }

    public virtual void Update()
    {
        if (collision(this.gameObject, my_gg_s.gameObject, 13))
        {
            ((GameObject)Object.Instantiate(sound_bonus, this.transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume", UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
            // Example: hp 85 becomes 115 and is clamped to 100, while hp 50 becomes 80.
            my_gg_s.hp = my_gg_s.hp + 30;
            if (my_gg_s.hp > 100)
            {
                my_gg_s.hp = 100;
            }
            Object.Destroy(this.gameObject);
        }
        // Atan2 takes dz first, so Sin gives the z part and Cos the y part of the step. Each frame
        // covers 1/30 of the remaining z-y distance: at 60 units it moves 2, so the approach slows
        // as the gap shrinks.
        var angle = Mathf.Atan2(my_gg_s.transform.position.z - this.transform.position.z, my_gg_s.transform.position.y - this.transform.position.y);
        var dist = Vector2.Distance(new Vector2(my_gg_s.transform.position.z, my_gg_s.transform.position.y), new Vector2(this.transform.position.z, this.transform.position.y)) / 30;
        // The pickup stops homing while hp is zero or below.
        if (!(my_gg_s.hp <= 0))
        {
            Vector3 position = this.transform.position;
            position.z = this.transform.position.z + Mathf.Sin(angle) * dist;
            this.transform.position = position;
            position = this.transform.position;
            position.y = this.transform.position.y + Mathf.Cos(angle) * dist;
            this.transform.position = position;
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

    /// <summary>
    /// True only when both the z gap and the y gap are strictly under size; x is ignored, and a gap
    /// equal to size is not a hit.
    /// </summary>
    public virtual bool collision(GameObject obj1, GameObject obj2, int size)
    {
        bool _collision = false;
        if (obj1.transform.position.z > obj2.transform.position.z - size)
        {
            if (obj1.transform.position.z < obj2.transform.position.z + size)
            {
                if (obj1.transform.position.y > obj2.transform.position.y - size)
                {
                    if (obj1.transform.position.y < obj2.transform.position.y + size)
                    {
                        _collision = true;
                    }
                }
            }
        }
        return _collision;
    }

    public virtual void Main()
    {
    }
}
