/*
 * Drives a second mini-boss. Each frame, Update picks random goals through the smooth_move_target
 * and smooth_move_process pair, sweeps single bullets across an arc and drops a bonus on a fixed
 * timer. After step 1200 it accelerates up and away until it is removed as a miss at step 1350. On
 * every second frame bullets_verefy turns nearby player projectiles and weapons into hp loss
 * against a 700-point scale, and flashing whitens the model for two frames when hp changes. hp and
 * the bar's visibility are pushed to the gameplay GUI.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class mini_boss2_s : MonoBehaviour
{
    public gg_s my_gg_s;
    private int i;
    private GameObject[] all_fire;
    private GameObject[] all_bullets;
    private GameObject[] all_electro;
    private GameObject[] all_lasers;
    private GameObject[] all_simple_bullets;
    /// <summary>
    /// Hit-box half-size. bullets_verefy uses 52.5 in y for fire, and integer division gives 35 / 2
    /// = 17 for the simple-bullet z box and the body-contact y box.
    /// </summary>
    private int size = 35;
    public float hp = 1f;
    private int under_electro;
    private GameObject my_net;
    public GameObject electro_net;
    private int verefy_rel;
    public Material white_mat;
    private Material self_mat;
    private Component[] renderers;
    private Renderer curr_rend;
    private int flash;
    private float pre_hp;
    public GameObject bonus;
    public GameObject bullet;
    private enemy_bullet_s bullet_s;
    public GameObject my_camera;
    /// <summary>
    /// Position in a 200-frame firing cycle, with shots only while it is below 100. Starting at 70
    /// makes the first sweep short, covering values 71 to 99.
    /// </summary>
    private int bullet_rel = 70;
    private int step;
    public GameObject cannon;
    /// <summary>
    /// Random 0 to 20 degree offset, redrawn each time the cycle restarts; it is 0 for the first
    /// sweep.
    /// </summary>
    private int angle;
    /// <summary>
    /// Exit speed, growing by 0.05 per frame after step 1200.
    /// </summary>
    private float speed;
    private int step2;
    /// <summary>
    /// Frames toward the next shot within a sweep; a shot fires at 7. It is not reset between
    /// sweeps, so a sweep's first shot can come sooner.
    /// </summary>
    private int bullet_rel2;
    /// <summary>
    /// Slots 1 and 2 hold target y and z, 3 and 4 the starting gaps rounded up, 5 and 6 the current
    /// y and z speeds, and 7 the speed change; slot 0 is written but not read.
    /// </summary>
    private float[] smooth_move_vars = new float[10];
    private float pre_y;
    private int bonus_rel;
    private bonus_base_s bonus_s;
    private gameplay_gui_s gui;
    public GameObject end;
    public GameObject sound_shot;

    public virtual void Start()
    {
        pre_hp = hp;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        // The normal material is taken from the second child renderer, so the model needs at least
        // two; flashing restores this one material on every renderer.
        self_mat = renderers[1].renderer.material;
        gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
        gui.show_boss_hp = 1;
        my_gg_s.enemy_created = my_gg_s.enemy_created+ 1;
        audio.volume = my_gg_s.sound_value;
    }

    public virtual void Update()
    {
        float z = 2.4f;
        step++;
        if (smooth_move_process())
        {
            // Goals are always random: y from 40 below to 60 above the camera, z from 80 to 140
            // ahead. Before any target exists the speed change is 0, so this also seeds the first
            // goal.
            smooth_move_target(new Vector3(0, my_camera.transform.position.y - 40 + UnityEngine.Random.value * 100, my_camera.transform.position.z + 100 - 20 + UnityEngine.Random.value * 60), 0.01f);
        }
        bullet_rel++;
        // Sweeps run during the first 100 frames of each 200-frame cycle, with one shot every 7
        // frames, about 14 per full sweep.
        if (bullet_rel < 100)
        {
            bullet_rel2++;
            if (bullet_rel2 == 7)
            {
                bullet_rel2 = 0;
                ((GameObject)Instantiate(sound_shot, Vector3.zero, Quaternion.Euler(0, 0, 0))).SendMessage("set_volume",my_gg_s.sound_value);
                // The x rotation falls 2 degrees per frame through the sweep. With angle 10,
                // bullet_rel 50 gives 230 - 100 + 10 = 140 degrees; a full sweep runs from about
                // 228 down to 32 plus the offset.
                bullet_s = ((GameObject)Instantiate(bullet, cannon.transform.position, Quaternion.Euler(230 - bullet_rel * 2 + angle, 0, 0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.my_camera = my_camera;
                bullet_s.my_gg_s = my_gg_s;
                // The cast truncates 2.4 to 2.
                bullet_s.speed = (int)z;
                bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1, 1, 1);
            }
        }
        // The cycle restarts at 200 with a fresh offset.
        if (bullet_rel == 200)
        {
            bullet_rel = 0;
            angle = (int)Mathf.Ceil(UnityEngine.Random.value * 20);
        }
        // After 1200 frames the boss leaves whatever its goal is: it accelerates backward in z and
        // climbs at a third of that speed while smooth_move_process still acts. At 1350 it is
        // removed and counted as missed. Destroy is deferred to the frame's end, so the rest of
        // Update still runs.
        if (step > 1200)
        {
            speed += 0.05f;
            var newPosition1 = transform.position;
            newPosition1.z = transform.position.z - speed;
            transform.position = newPosition1;
            var newPosition2 = transform.position;
            newPosition2.y = transform.position.y + speed / 3;
            transform.position = newPosition2;
            if (step == 1350)
            {
                Destroy(gameObject);
                gui.show_boss_hp = 0;
                my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
            }
        }

        verefy_rel++;
        if (verefy_rel == 2)
        {
            verefy_rel = 0;
            bullets_verefy();
        }
        flashing();
        // Death gives an 80 percent bonus chance, removes the object, hides the boss bar and
        // spawns the end object at the same place.
        if (!(hp > 0))
        {
            if (UnityEngine.Random.value <= 0.8f)
            {
                Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
            }
            Destroy(gameObject);
            gui.show_boss_hp = 0;
            Instantiate(end, transform.position, transform.rotation);
        }
        // The roll eases 1 percent per frame toward +45 degrees while rising and toward -45
        // otherwise.
        if (!(pre_y >= transform.position.y))
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 45), 0.01f);
        }
        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -45), 0.01f);
        }
        pre_y = transform.position.y;
        bonus_rel++;
        // Every 501 frames a bonus appears 150 units ahead of the camera with index 1.
        if (bonus_rel > 500)
        {
            bonus_rel = 0;
            bonus_s = ((GameObject)Instantiate(bonus, new Vector3(0, my_camera.transform.position.y, my_camera.transform.position.z + 150), Quaternion.Euler(0, 0, 0))).GetComponent("bonus_base_s") as bonus_base_s;
            bonus_s.index = 1;
        }
        // Written last, so the bar reflects this frame's damage.
        gui.boss_hp = hp;
    }

    public virtual void pause()
    {
        enabled = false;
    }

    public virtual void play()
    {
        enabled = true;
    }

    /// <summary>
    /// Runs the same per-attack distance boxes in y and z, but damage is divided by 700. A fire hit
    /// with power_level 2 takes 12 / 700 ≈ 0.017, so about 59 such hits empty a full bar.
    /// </summary>
    public virtual void bullets_verefy()
    {
        float dist_y = 0;
        float dist_z = 0;
        var my_hp_size = 700f;
        all_fire = GameObject.FindGameObjectsWithTag("fire");
        for (i = 0; i < UnityScript.Lang.Extensions.get_length(all_fire); i++)
        {
            dist_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
            dist_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
            // Fire counts inside 52.5 in y and 35 in z, and the projectile gets enemy_collision.
            if (dist_y < size * 1.5f && dist_z < size)
            {
                hp -= (10 + my_gg_s.power_level) / my_hp_size;
                all_fire[i].SendMessage("enemy_collision");
            }
        }
        // Weapon type 3: with the player within 35 in y and behind the boss in z, each check has a
        // 50 percent chance of (3 + power_level) / 700.
        if (my_gg_s.weapon_type == 3)
        {
            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            if (dist_y < size)
            {
                if (!(transform.position.z <= my_gg_s.transform.position.z) && UnityEngine.Random.value <= 0.5f)
                {
                    hp -= (3 + my_gg_s.power_level) / my_hp_size;
                }
            }
        }
        all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        for (i = 0; i < UnityScript.Lang.Extensions.get_length(all_simple_bullets); i++)
        {
            dist_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
            dist_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
            // Simple bullets count inside 35 in y and 17 in z.
            if (dist_y < size && dist_z < size / 2)
            {
                // Oversized bullets deal a flat 10 / 700 ≈ 0.014; normal ones use damage_calc.
                if (all_simple_bullets[i].transform.localScale.x > 1)
                {
                    hp -= 10 / my_hp_size;
                }
                else
                {
                    hp -= my_gg_s.damage_calc() / my_hp_size;
                }
                all_simple_bullets[i].SendMessage("enemy_collision");
            }
        }
        // Weapon type 4: the player within 52.5 on both axes gives a 50 percent chance of 10 / 700
        // per check.
        if (my_gg_s.weapon_type == 4)
        {
            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if (dist_y < size * 1.5f && dist_z < size * 1.5f)
            {
                if (UnityEngine.Random.value <= 0.5f)
                {
                    hp -= 10 / my_hp_size;
                }
            }
        }
        // Skipped while the player is dead, still invisible or has a kamikaze aura.
        if (!(my_gg_s.hp <= 0) && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
        {
            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            // Contact inside 17 in y and 35 in z knocks screen_x back 20 and sets invisibility to
            // 40, shutting this branch until it is at or below 0 again.
            if (dist_y < size / 2 && dist_z < size)
            {
                my_gg_s.screen_x = my_gg_s.screen_x - 20;
                my_gg_s.invisibility = 40;
            }
        }
    }

    /// <summary>
    /// Armed at 3, the flash keeps the model white for two frames. The hit frame sets white_mat and
    /// leaves 2, the next call leaves 1, and the third reaches 0, puts self_mat back and marks it
    /// idle with -1. Any hp change re-arms it, so steady damage keeps it white. Since flash starts
    /// at 0, the first call assigns self_mat to all renderers.
    /// </summary>
    public virtual void flashing()
    {
        Component c;
        if (pre_hp != hp)
        {
            pre_hp = hp;
            flash = 3;
        }
        if (flash > 0)
        {

            if (flash == 3)
            {
                int a = 0;
                var b = renderers;
                for (int i = b.Length; a < i; a++)
                {
                    c = b[a]; (c as Renderer).material = white_mat;
                }
            }
            flash--;
        }

        if (flash == 0)
        {
            flash = -1;
            int el = 0;
            var d = renderers;
            for (int j = d.Length; el < j; el++)
            {
                c = d[el]; (c as Renderer).material = self_mat;
            }
        }
    }

    /// <summary>
    /// Eases toward the stored goal one frame at a time. Each axis speeds up by the stored change
    /// until it is within half its starting distance, then slows down. When its speed falls to 0 it
    /// is clamped there and marked done (j for z, i for y). The position steps toward the goal by
    /// each axis's speed. Returns true when both axes are done, or when the speed change is 0, as
    /// before the first target.
    /// </summary>
    public virtual bool smooth_move_process()
    {
        bool my_answer;
        var i = 0;
        var j = 0;
        my_answer = false;
        var my_z_dist = Mathf.Abs(transform.position.z - smooth_move_vars[2]);
        var my_y_dist = Mathf.Abs(transform.position.y - smooth_move_vars[1]);
        if (my_z_dist <= smooth_move_vars[4] / 2)
        {
            smooth_move_vars[6] = smooth_move_vars[6] - smooth_move_vars[7];
            if (!(smooth_move_vars[6] > 0))
            {
                smooth_move_vars[6] = 0;
                j = 1;
            }
        }
        else
        {
            smooth_move_vars[6] = smooth_move_vars[6] + smooth_move_vars[7];
        }
        if (my_y_dist <= smooth_move_vars[3] / 2)
        {
            smooth_move_vars[5] = smooth_move_vars[5] - smooth_move_vars[7];
            if (!(smooth_move_vars[5] > 0))
            {
                smooth_move_vars[5] = 0;
                i = 1;
            }
        }
        else
        {
            smooth_move_vars[5] = smooth_move_vars[5] + smooth_move_vars[7];
        }
        if (!(transform.position.z >= smooth_move_vars[2]))
        {
            var newPosition1 = transform.position;
            newPosition1.z = transform.position.z + smooth_move_vars[6];
            transform.position = newPosition1;
        }
        if (!(transform.position.z <= smooth_move_vars[2]))
        {
            var newPosition2 = transform.position;
            newPosition2.z = transform.position.z - smooth_move_vars[6];
            transform.position = newPosition2;
        }
        if (!(transform.position.y >= smooth_move_vars[1]))
        {
            var newPosition3 = transform.position;
            newPosition3.y = transform.position.y + smooth_move_vars[5];
            transform.position = newPosition3;
        }
        if (!(transform.position.y <= smooth_move_vars[1]))
        {
            var newPosition4 = transform.position;
            newPosition4.y = transform.position.y - smooth_move_vars[5];
            transform.position = newPosition4;
        }
        if (i == 1 && j == 1)
        {
            my_answer = true;
        }
        if (smooth_move_vars[7] == 0)
        {
            my_answer = true;
        }
        return my_answer;
    }

    /// <summary>
    /// Stores the goal, the starting y and z gaps rounded up, zeroed speeds and the per-frame speed
    /// change. For example, a 30-unit y gap with 0.01 accelerates for about 54 frames until 15
    /// units remain, peaking near 0.54 per frame.
    /// </summary>
    public virtual void smooth_move_target(Vector3 position, float speed)
    {
        smooth_move_vars[0] = position.x;
        smooth_move_vars[1] = position.y;
        smooth_move_vars[2] = position.z;
        smooth_move_vars[4] = Mathf.Ceil(Mathf.Abs(transform.position.z - smooth_move_vars[2]));
        smooth_move_vars[3] = Mathf.Ceil(Mathf.Abs(transform.position.y - smooth_move_vars[1]));
        smooth_move_vars[6] = 0;
        smooth_move_vars[5] = 0;
        smooth_move_vars[7] = speed;
    }

    /// <summary>
    /// Hook for damage applied from outside; flashing and the death check pick up the new hp on the
    /// next Update.
    /// </summary>
    public virtual void hp_down(float value)
    {
        hp -= value;
    }

    public virtual void Main()
    {
    }
}
