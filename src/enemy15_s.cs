/*
 * Runs a diving enemy that counts itself in enemy_created, scales hp by difficulty on its first
 * frame, then follows a scripted path picked by y: a diagonal dive that fires bullets, a one-frame
 * hold, a climb, and a spinning retreat. Every second frame bullets_verefy tests player
 * projectiles and the player ship against it in the y–z plane, and flashing turns each hp change
 * into a short white flash. Falling 130 units behind the camera counts as a miss; running out of
 * hp leaves an explosion and sometimes a bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy15_s : MonoBehaviour {
    public gg_s my_gg_s;
    private int i;
    private GameObject[] all_bullets;
    private GameObject[] all_electro;
    private GameObject[] all_lasers;
    private GameObject[] all_simple_bullets;
    private GameObject[] all_fire;
    private int size;
    public float hp;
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
    private int bullet_rel;
    public int y;
    private int step;
    private float speed;
    private float speed2;
    private float speed3;
    private float speed4;
    public GameObject exp;
    /// <summary>
    /// bullet_rel starts at 70, above the firing threshold of 20, so the first frame of the dive
    /// fires at once.
    /// </summary>
    public enemy15_s() {
        size = 20;
        hp = 10;
        bullet_rel = 70;
    }
    /// <summary>
    /// pre_hp becomes the baseline that flashing compares against, and the first renderer's
    /// material is kept for restoring after a flash, so at least one renderer must exist.
    /// </summary>
    public virtual void Start() {
        pre_hp = hp;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        self_mat = renderers[0].renderer.material;
        my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
    }
    public virtual void Update() {
        // step is 0 only on the first Update, so the coefficient is applied once; a diff outside 1
        // to 3 leaves hp unchanged.
        if (step == 0) {
            if (my_gg_s.diff == 1) hp *= my_gg_s.easy_koeff;
            if (my_gg_s.diff == 2) hp *= my_gg_s.norm_koeff;
            if (my_gg_s.diff == 3) hp *= my_gg_s.hard_koeff;
        }
        step++;
        Vector3 position;
        // y == 2 mirrors this path upward, with a reversed tilt and spin and smaller bullets; any
        // other y leaves the enemy motionless, though it is still hit-tested.
        if (y == 1) {
            // Steps 1 to 109: speed3 grows by 0.025 a frame, so on step 10 it is 0.25 and the
            // enemy moves 0.125 back in z and 0.375 down in y.
            if (step < 110) {
                speed3 += 0.025f;
                position = transform.position;
                position.z -= speed3 / 2;
                position.y -= speed3 * 1.5f;
                transform.position = position;
                transform.rotation = Quaternion.Euler(0, 0, -45);
                bullet_rel++;
                // After a shot bullet_rel restarts at 0 and must reach 21, so shots land on steps
                // 1, 22, 43, 64, 85 and 106.
                if (bullet_rel > 20) {
                    bullet_rel = 0;
                    bullet_s = ((GameObject)Instantiate(bullet, transform.position, Quaternion.Euler(180, 0, 0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                    bullet_s.my_camera = my_camera;
                    bullet_s.my_gg_s = my_gg_s;
                    bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(1f, 1f, 1f);
                }
            }
            // On step 110 exactly, neither this block nor the dive runs, so the enemy holds still
            // for one frame.
            if (step > 110) {
                speed += 0.03f;
                position = transform.position;
                position.y += speed;
                position.z += speed * 2;
                transform.position = position;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            // From step 151 this runs on top of the climb above, adding an ever faster spin and a
            // pull back in z that grows by 0.15 a frame.
            if (step > 150) {
                speed2 += 0.15f;
                transform.Rotate(0, 0, speed2 * 10);
                position = transform.position;
                position.z -= speed2;
                position.y -= speed2 / 5;
                transform.position = position;
            }
        }
        if (y == 2) {
            if (step < 110) {
                speed3 += 0.025f;
                position = transform.position;
                position.z -= speed3 / 2;
                position.y += speed3 * 1.5f;
                transform.position = position;
                transform.rotation = Quaternion.Euler(0, 0, 45);
                bullet_rel++;
                if (bullet_rel > 20) {
                    bullet_rel = 0;
                    bullet_s = ((GameObject)Instantiate(bullet, transform.position, Quaternion.Euler(180, 0, 0))).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                    bullet_s.my_camera = my_camera;
                    bullet_s.my_gg_s = my_gg_s;
                    bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(0.5f, 0.5f, 0.5f);
                }
            }
            if (step > 110) {
                speed += 0.03f;
                position = transform.position;
                position.y -= speed;
                position.z += speed * 2;
                transform.position = position;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (step > 150) {
                speed2 += 0.15f;
                transform.Rotate(0, 0, -speed2 * 10);
                position = transform.position;
                position.z -= speed2;
                position.y += speed2 / 5;
                transform.position = position;
            }
        }
        // Destroy takes effect only after this frame, so the rest of Update still runs once.
        if (!(transform.position.z >= my_camera.transform.position.z - 130)) {
            Destroy(gameObject);
            my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
        }
        verefy_rel++;
        if (verefy_rel == 2) {
            verefy_rel = 0;
            bullets_verefy();
        }
        flashing();
        if (my_net != null) hp -= 0.3f;
        // !(hp > 0) ends the enemy at zero or below; Random.value above 0.8 drops a bonus on about
        // one kill in five.
        if (!(hp > 0)) {
            ((GameObject)Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_size", transform.localScale.x);
            if (!(UnityEngine.Random.value <= 0.8f)) Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
            Destroy(gameObject);
        }
    }
    public virtual void pause() { enabled = false; }
    public virtual void play() { enabled = true; }
    /// <summary>
    /// Hits are boxes built from separate y and z distances, not a radius. With size 20 a fire
    /// object less than 30 away in y and 20 in z deals 20 + 2 * power_level, which is 26 at
    /// power_level 3, and is sent enemy_collision.
    /// </summary>
    public virtual void bullets_verefy() {
        float dy = 0;
        float dz = 0;
        all_fire = GameObject.FindGameObjectsWithTag("fire");
        i = 0;
        while (i < all_fire.Length) {
            dz = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
            dy = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
            if (!(dy >= size * 1.5f) && !(dz >= size)) {
                hp -= 20 + my_gg_s.power_level * 2;
                all_fire[i].SendMessage("enemy_collision");
            }
            i++;
        }
        if (my_gg_s.weapon_type == 3) {
            dy = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            // When the player is within 30 in y and this enemy is ahead in z, each check has a 50%
            // chance to take 7 + power_level.
            if (!(dy >= size * 1.5f)) if (!(transform.position.z <= my_gg_s.transform.position.z) && !(UnityEngine.Random.value <= 0.5f)) hp -= 7 + my_gg_s.power_level;
        }
        all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        i = 0;
        while (i < all_simple_bullets.Length) {
            dz = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
            dy = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
            if (!(dy >= size) && !(dz >= size)) {
                // Bullets scaled above 1 in x deal a flat 10; the others deal what damage_calc
                // returns.
                if (!(all_simple_bullets[i].transform.localScale.x <= 1)) hp -= 10; else hp -= my_gg_s.damage_calc();
                all_simple_bullets[i].SendMessage("enemy_collision");
            }
            i++;
        }
        if (my_gg_s.weapon_type == 4) {
            dy = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dz = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if (!(dy >= size * 2.5f) && !(dz >= size * 2.5f) && !(UnityEngine.Random.value <= 0.5f)) hp -= 20;
        }
        // Contact costs the player 20 hp and 20 screen_x and this enemy 50 hp. Setting
        // invisibility to 40 blocks this test while it stays above 0.
        if (!(my_gg_s.hp <= 0) && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null) {
            dy = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dz = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if (!(dy >= size) && !(dz >= size)) {
                my_gg_s.hp = my_gg_s.hp - 20;
                my_gg_s.screen_x = my_gg_s.screen_x - 20;
                hp -= 50;
                my_gg_s.invisibility = 40;
            }
        }
    }
    /// <summary>
    /// A changed hp sets flash to 3 and paints every renderer white; later calls count down, and
    /// the call that reaches 0 restores the cached material and parks flash at -1. A new hit
    /// restarts the count.
    /// </summary>
    public virtual void flashing() {
        if (pre_hp != hp) {
            pre_hp = hp;
            flash = 3;
        }
        if (flash > 0) {
            if (flash == 3) {
                for (int index = 0; index < renderers.Length; index++) renderers[index].renderer.material = white_mat;
            }
            flash--;
        }
        if (flash == 0) {
            flash = -1;
            for (int index = 0; index < renderers.Length; index++) renderers[index].renderer.material = self_mat;
        }
    }
    public virtual void hp_down(float value) { hp -= value; }
}
