/*
 * A homing rocket that flies forward each frame, turns toward the player after a short delay,
 * spins its body and removes itself after a fixed lifetime. Every second frame it checks tagged
 * projectiles and the player for overlap in the y/z plane and subtracts hp from itself or the
 * player. Any hp change makes it flash white by swapping materials. At zero hp it spawns an
 * explosion, sends it set_size and destroys itself.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class boss1_rocket_s : MonoBehaviour
{
    private int i;
    private GameObject[] all_fire;
    private GameObject[] all_bullets;
    private GameObject[] all_electro;
    private GameObject[] all_lasers;
    private GameObject[] all_simple_bullets;
    private float size;
    public float hp;
    private int under_electro;
    private GameObject my_net;
    public GameObject electro_net;
    private int verefy_rel;
    public UnityEngine.Material white_mat;
    private UnityEngine.Material self_mat;
    private UnityEngine.Component[] renderers;
    private UnityEngine.Renderer curr_rend;
    private float flash;
    private float pre_hp;
    public gg_s my_gg_s;
    private float speed;
    private int step;
    public GameObject body;
    private float random_rot;
    public GameObject exp;

    public boss1_rocket_s()
    {
        // size is the half-width of the square hit box in y and z.
        this.size = 10;
        this.hp = 10;
    }

    public virtual void Start()
    {
        // Speed falls between 0.6 and 1.6 units per frame, so travel depends on frame rate.
        this.speed = 0.6f + UnityEngine.Random.value;
        // Turn fraction per frame falls between 0.05 and about 0.193.
        this.random_rot = 0.05f + (UnityEngine.Random.value / 7f);
        // Starting pre_hp equal to hp keeps the first flashing call from flashing.
        this.pre_hp = this.hp;
        this.renderers = this.gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
        // The first renderer's material is later restored onto every renderer, so at least one
        // renderer must exist in the children.
        this.self_mat = this.renderers[(int) 0].renderer.material;
    }

    public virtual void Update()
    {
        this.step++;
        // For the first 40 frames it flies straight, then each frame it rotates a fraction of the
        // way toward the player.
        if (this.step > 40) this.transform.rotation = UnityEngine.Quaternion.Lerp(this.transform.rotation, UnityEngine.Quaternion.LookRotation(this.my_gg_s.transform.position - this.transform.position), this.random_rot);
        this.transform.Translate(UnityEngine.Vector3.forward * this.speed);
        // After 500 frames it is removed without an explosion.
        if (this.step > 500) UnityEngine.Object.Destroy(this.gameObject);
        this.body.transform.Rotate(0, 0, 10);
        this.verefy_rel++;
        // Scanning every other frame halves the cost of the tag searches.
        if (this.verefy_rel == 2)
        {
            this.verefy_rel = 0;
            this.bullets_verefy();
        }
        this.flashing();
        // While my_net is set, hp drains 0.3 per frame.
        if (!(this.my_net == null)) this.hp = this.hp - 0.3f;
        // Zero or negative hp both count as destroyed.
        if (!(this.hp > 0))
        {
            ((GameObject) UnityEngine.Object.Instantiate(this.exp, this.transform.position, this.transform.rotation)).SendMessage("set_size", 0.3f);
            UnityEngine.Object.Destroy(this.gameObject);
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
    /// Only y and z distances are compared, so x is ignored.
    /// </summary>
    public virtual void bullets_verefy()
    {
        float inp_x;
        float inp_y;
        this.all_fire = GameObject.FindGameObjectsWithTag("fire");
        this.i = 0;
        while (this.i < UnityScript.Lang.Extensions.get_length(this.all_fire))
        {
            inp_y = UnityEngine.Mathf.Abs(this.transform.position.z - this.all_fire[this.i].transform.position.z);
            inp_x = UnityEngine.Mathf.Abs(this.transform.position.y - this.all_fire[this.i].transform.position.y);
            // With size 10, fire within 15 units on both axes hits. At power_level 3 it deals 10 +
            // 3 * 2 = 16.
            if ((inp_x < (this.size * 1.5f)) && (inp_y < (this.size * 1.5f)))
            {
                this.hp = this.hp - (10 + (this.my_gg_s.power_level * 2));
                this.all_fire[this.i].SendMessage("enemy_collision");
            }
            this.i++;
        }
        // With weapon type 3, a rocket within 20 units in y and ahead of the player in z loses hp
        // on about half of the scans.
        if (this.my_gg_s.weapon_type == 3)
        {
            inp_x = UnityEngine.Mathf.Abs(this.my_gg_s.transform.position.y - this.transform.position.y);
            if (inp_x < (this.size * 2)) {
                if ((this.transform.position.z > this.my_gg_s.transform.position.z) && (UnityEngine.Random.value > 0.5f)) this.hp = this.hp - (3 + this.my_gg_s.power_level);
            }
        }
        this.all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        this.i = 0;
        while (this.i < UnityScript.Lang.Extensions.get_length(this.all_simple_bullets))
        {
            inp_y = UnityEngine.Mathf.Abs(this.transform.position.z - this.all_simple_bullets[this.i].transform.position.z);
            inp_x = UnityEngine.Mathf.Abs(this.transform.position.y - this.all_simple_bullets[this.i].transform.position.y);
            if ((inp_x < this.size) && (inp_y < this.size))
            {
                // Bullets wider than 1 in x deal a fixed 10 instead of the player's damage_calc.
                if (this.all_simple_bullets[this.i].transform.localScale.x > 1) {
                    this.hp = this.hp - 10;
                }
                else {
                    this.hp = this.hp - this.my_gg_s.damage_calc();
                }
                this.all_simple_bullets[this.i].SendMessage("enemy_collision");
            }
            this.i++;
        }
        if (this.my_gg_s.weapon_type == 4)
        {
            inp_x = UnityEngine.Mathf.Abs(this.my_gg_s.transform.position.y - this.transform.position.y);
            inp_y = UnityEngine.Mathf.Abs(this.my_gg_s.transform.position.z - this.transform.position.z);
            if ((inp_x < (this.size * 1.5f)) && (inp_y < (this.size * 1.5f)) && (UnityEngine.Random.value > 0.5f)) this.hp = this.hp - 10;
        }
        // Contact only counts while the player is alive, not invisible and without a kamikaze
        // aura.
        if ((this.my_gg_s.hp > 0) && (this.my_gg_s.invisibility <= 0) && (this.my_gg_s.kamikaze_aura == null))
        {
            inp_x = UnityEngine.Mathf.Abs(this.my_gg_s.transform.position.y - this.transform.position.y);
            inp_y = UnityEngine.Mathf.Abs(this.my_gg_s.transform.position.z - this.transform.position.z);
            if ((inp_x < this.size) && (inp_y < this.size)) {
                this.my_gg_s.hp = this.my_gg_s.hp - 10;
                this.my_gg_s.screen_x = this.my_gg_s.screen_x - 20;
                this.hp = this.hp - 50;
                // Invisibility 40 stops the next scans from hitting the player again. The 50
                // self-damage destroys a rocket at the default 10 hp.
                this.my_gg_s.invisibility = 40;
            }
        }
    }

    /// <summary>
    /// The counter is set to 3 on a change, and white is applied while it is 3. It then counts
    /// down, and at 0 the own material is restored once and the counter parked at -1. Renderers
    /// named ef are skipped.
    /// </summary>
    public virtual void flashing()
    {
        if (this.pre_hp != this.hp)
        {
            this.pre_hp = this.hp;
            this.flash = 3;
        }
        if (!(this.flash <= 0))
        {
            if (this.flash == 3) {
                foreach (UnityEngine.Component rend in this.renderers) if (rend.gameObject.name != "ef") rend.renderer.material = this.white_mat;
            }
            this.flash--;
        }
        if (this.flash == 0) {
            this.flash = -1f;
            foreach (UnityEngine.Component rend in this.renderers) if (rend.gameObject.name != "ef") rend.renderer.material = this.self_mat;
        }
    }

    public virtual void hp_down(float value)
    {
        // The flash shows on the next flashing call.
        this.hp = this.hp - value;
    }

    public virtual void Main()
    {
    }
}
