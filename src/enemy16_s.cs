/*
 * Runs an enemy that circles a center point which drifts backward in z, firing a burst of three
 * rockets every 200 frames. It shares enemy15_s's bookkeeping: enemy_created on start, a
 * difficulty hp scale on the first frame, a miss when it is 130 units behind the camera, hit tests
 * every second frame, a white flash per hp change, and an explosion with a 20% bonus chance on
 * death.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy16_s : MonoBehaviour {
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
    public GameObject my_camera;
    private Vector3 pos;
    private float angle;
    public GameObject rocket;
    private enemy14_rocket_s rocket_s;
    private int rocket_rel;
    public GameObject exp;
    private int step;
    public enemy16_s() {
        size = 25;
        hp = 10;
    }
    public virtual void Start() {
        pre_hp = hp;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        self_mat = renderers[0].renderer.material;
        // pos is the circle's center; transform.position is recomputed from it every frame rather
        // than moved step by step.
        pos = transform.position;
        my_gg_s.enemy_created = my_gg_s.enemy_created + 1;
    }
    public virtual void Update() {
        if (step == 0) {
            if (my_gg_s.diff == 1) hp *= my_gg_s.easy_koeff;
            if (my_gg_s.diff == 2) hp *= my_gg_s.norm_koeff;
            if (my_gg_s.diff == 3) hp *= my_gg_s.hard_koeff;
        }
        step++;
        rocket_rel++;
        // Rockets spawn on frames 10, 20 and 30 of each 200-frame cycle, each pitched to a random
        // angle about x.
        if (rocket_rel == 10 || rocket_rel == 20 || rocket_rel == 30) {
            rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(UnityEngine.Random.value * 360, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
            rocket_s.my_gg_s = my_gg_s;
            // Each rocket is given my_gg_s and a random_rot of 0.2.
            rocket_s.random_rot = 0.2f;
        }
        if (rocket_rel == 200) rocket_rel = 0;
        // angle gains 3 degrees a frame, a full circle of radius 15 every 120 frames; at angle 90
        // the offset is 0 in z and +15 in y.
        angle += 3;
        Vector3 position = pos;
        position.z += Mathf.Cos(angle * Mathf.Deg2Rad) * 15;
        position.y += Mathf.Sin(angle * Mathf.Deg2Rad) * 15;
        transform.position = position;
        // The center drifts 1 unit a frame in negative z, so the circle turns into a spiral
        // through the scene.
        pos += new Vector3(0, 0, -1);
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
        if (!(hp > 0)) {
            ((GameObject)Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_size", transform.localScale.x);
            if (!(UnityEngine.Random.value <= 0.8f)) Instantiate(bonus, transform.position, Quaternion.Euler(0, 0, 0));
            Destroy(gameObject);
        }
    }
    public virtual void pause() { enabled = false; }
    public virtual void play() { enabled = true; }
    /// <summary>
    /// These are the same tests as enemy15_s but with size 25: fire reaches 37.5 in y and 25 in z,
    /// weapon type 4 reaches 62.5, and contact with the player needs less than 25 on both axes.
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
            if (!(dy >= size * 1.5f)) if (!(transform.position.z <= my_gg_s.transform.position.z) && !(UnityEngine.Random.value <= 0.5f)) hp -= 7 + my_gg_s.power_level;
        }
        all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        i = 0;
        while (i < all_simple_bullets.Length) {
            dz = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
            dy = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
            if (!(dy >= size) && !(dz >= size)) {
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
    /// Every renderer gets back the material cached from the first renderer, three calls after the
    /// hp change that set flash to 3.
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
