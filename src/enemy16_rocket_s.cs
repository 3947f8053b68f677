/*
 * Runs a homing rocket with a random speed and turn rate that flies straight for 40 frames, then
 * steers toward the player ship while its body spins. It removes itself after 500 frames or when
 * its integer hp reaches zero. Every second frame bullets_verefy subtracts damage from player
 * projectiles and weapons, and flashing whitens it on each hp change.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy16_rocket_s : MonoBehaviour {
    private int i;
    private GameObject[] all_bullets;
    private GameObject[] all_electro;
    private GameObject[] all_lasers;
    private GameObject[] all_simple_bullets;
    private GameObject[] all_fire;
    private int size;
    public int hp;
    private int under_electro;
    private GameObject my_net;
    public GameObject electro_net;
    private int verefy_rel;
    public Material white_mat;
    private Material self_mat;
    private Component[] renderers;
    private Renderer curr_rend;
    private int flash;
    private int pre_hp;
    public gg_s my_gg_s;
    private float speed;
    private int step;
    public GameObject body;
    private float random_rot;
    public enemy16_rocket_s() {
        size = 10;
        hp = 10;
    }
    public virtual void Start() {
        // speed falls in 0.6 to 1.6 units per frame, and random_rot in 0.05 to about 0.19.
        speed = 0.6f + UnityEngine.Random.value;
        random_rot = 0.05f + UnityEngine.Random.value / 7;
        pre_hp = hp;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        self_mat = renderers[0].renderer.material;
    }
    public virtual void Update() {
        step++;
        // From step 41 each frame turns the rocket the fraction random_rot of the way toward
        // facing the player, so a larger value turns faster. Translate then moves it along its own
        // forward axis.
        if (step > 40) transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(my_gg_s.transform.position - transform.position), random_rot);
        transform.Translate(Vector3.forward * speed);
        // There is no explosion, bonus or miss count here: the rocket is simply removed.
        if (step > 500) Destroy(gameObject);
        body.transform.Rotate(0, 0, 10);
        verefy_rel++;
        if (verefy_rel == 2) {
            verefy_rel = 0;
            bullets_verefy();
        }
        flashing();
        if (my_net != null) hp = (int)(hp - 0.3f);
        if (hp <= 0) Destroy(gameObject);
    }
    public virtual void pause() { enabled = false; }
    public virtual void play() { enabled = true; }
    /// <summary>
    /// The boxes are built from size 10, so fire hits within 15 on both axes and deals 3 +
    /// power_level. Results are cast back to int, which truncates toward zero.
    /// </summary>
    public virtual void bullets_verefy() {
        float dy = 0;
        float dz = 0;
        all_fire = GameObject.FindGameObjectsWithTag("fire");
        i = 0;
        while (i < all_fire.Length) {
            dz = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
            dy = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);
            if (!(dy >= size * 1.5f) && !(dz >= size * 1.5f)) {
                hp = (int)(hp - (3 + my_gg_s.power_level));
                all_fire[i].SendMessage("enemy_collision");
            }
            i++;
        }
        if (my_gg_s.weapon_type == 3) {
            dy = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            if (!(dy >= size)) if (!(transform.position.z <= my_gg_s.transform.position.z) && !(UnityEngine.Random.value <= 0.5f)) hp = (int)(hp - (3 + my_gg_s.power_level));
        }
        all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        i = 0;
        while (i < all_simple_bullets.Length) {
            dz = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
            dy = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
            if (!(dy >= size) && !(dz >= size)) {
                if (!(all_simple_bullets[i].transform.localScale.x <= 1)) hp -= 10; else hp = (int)(hp - (2 + my_gg_s.power_level));
                all_simple_bullets[i].SendMessage("enemy_collision");
            }
            i++;
        }
        // Weapon type 4 reaches 15 units on both axes and takes 10 on half of the checks.
        if (my_gg_s.weapon_type == 4) {
            dy = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dz = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if (!(dy >= size * 1.5f) && !(dz >= size * 1.5f) && !(UnityEngine.Random.value <= 0.5f)) hp -= 10;
        }
    }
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
    /// <summary>
    /// The cast truncates, so hp 10 hit for 2.5 becomes 7.
    /// </summary>
    public virtual void hp_down(float value) { hp = (int)(hp - value); }
}
