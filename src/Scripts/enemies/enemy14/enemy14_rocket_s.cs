/*
 * Homing rocket. It flies straight for its first 40 frames, then turns part of the way toward the
 * player object each frame while moving forward a fixed step and spinning its body child. Every
 * second frame bullets_verefy checks the player's shots, weapons and the player's own position,
 * subtracting hp. flashing tints the renderers white whenever hp changes. The rocket removes
 * itself after 500 frames, or spawns an explosion once hp reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class enemy14_rocket_s : MonoBehaviour
{
    int i;
    GameObject[] all_fire;
    GameObject[] all_bullets;
    GameObject[] all_electro;
    GameObject[] all_lasers;
    GameObject[] all_simple_bullets;

    /// <summary>
    /// Half-width of the square hit area in the Y/Z plane. Each check scales it, e.g. 15 * 1.5 =
    /// 22.5 for fire.
    /// </summary>
    float size =15;
    public float hp =10;
    int under_electro;
	GameObject my_net;
    int verefy_rel;
    public Material white_mat;
    Material self_mat;
    Component[] renderers;
    Renderer curr_rend;
    float flash;
    float pre_hp;
    
    public gg_s my_gg_s;
    public float speed;
    int step;
    public GameObject body;
    /// <summary>
    /// Fraction passed to Quaternion.Lerp each frame. The spawner sets 0.1 to 0.2, and a higher
    /// value turns toward the player faster.
    /// </summary>
    public float random_rot;

    public GameObject exp;
	void Start () 
    {
        pre_hp = hp;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        // The second renderer's material is the one restored after a flash, so the prefab needs at
        // least two renderers.
        self_mat = renderers[1].renderer.material;
	}
	void Update () 
    {
        step++;
        // Motion is per frame, not scaled by time. After frame 40 the heading moves random_rot of
        // the way toward the player every frame.
        if(step>40)
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(my_gg_s.transform.position - transform.position), random_rot);

        transform.Translate(Vector3.forward * speed);
        // 500 frames is the rocket's lifetime whether or not it hits anything.
        if (step > 500) Destroy(gameObject);
        
        body.transform.Rotate(0, 0, 10);

        verefy_rel++;
        // Hit checks run only every second frame, which halves the tag searches.
        if (verefy_rel == 2)
        {
            verefy_rel = 0;


            bullets_verefy();
        }

        flashing();
        if(my_net!=null)
        hp -= 0.3f;
        // The explosion is sized from the rocket's X scale.
        if (hp <= 0)
        {
            Destroy(gameObject);
            GameObject explosion = (GameObject)Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0));
            explosion.SendMessage("set_size", transform.localScale.x);
            
        }
	}

    void pause()
    {
        enabled = false;
    }

    void play()
    {
        enabled = true;
    }
    /// <summary>
    /// Every test compares only |dy| and |dz| against a multiple of size, so X is ignored and each
    /// area is a square.
    /// </summary>
    void bullets_verefy()
    {
        float dist_y;
        float dist_z;
        all_fire = GameObject.FindGameObjectsWithTag("fire");
        for (i = 0; i < all_fire.Length; i++)
        {
            dist_z = Mathf.Abs(transform.position.z - all_fire[i].transform.position.z);
            dist_y = Mathf.Abs(transform.position.y - all_fire[i].transform.position.y);

            if (dist_y < size*1.5f)
                if (dist_z < size*1.5f)
                {
                    // Each fire object in range costs 10 plus twice the player's power level, and
                    // that object is told it hit.
                    hp -= 10 + my_gg_s.power_level * 2;
                    all_fire[i].SendMessage("enemy_collision");

                }
        }

       
        // With weapon type 3, a rocket within 2 * size (30) of the player's height and ahead in Z
        // loses 3 plus the power level on about half of the checks.
        if (my_gg_s.weapon_type == 3)
        {

            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            if (dist_y < size * 2)
                if (transform.position.z > my_gg_s.transform.position.z)
                    if(Random.value>0.5f)
                    hp -= 3 + my_gg_s.power_level;

        }

        

        all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
        for (i = 0; i < all_simple_bullets.Length; i++)
        {
            dist_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
            dist_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
            if (dist_y < size)
                if (dist_z < size)
                {
                    // Bullets scaled above 1 in X do a flat 10. Others use the player's
                    // damage_calc.
                    if (all_simple_bullets[i].transform.localScale.x > 1) hp -= 10;
                    else

                        hp -= my_gg_s.damage_calc();

                    all_simple_bullets[i].SendMessage("enemy_collision");

                }
        }

        // With weapon type 4, being within 22.5 of the player on both axes costs 10 on about half
        // of the checks.
        if (my_gg_s.weapon_type == 4)
        {

            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if (dist_y < size*1.5f)
                if (dist_z < size*1.5f)
                   if(Random.value>0.5f)
                    hp -= 10;

        }



       
        // Ramming counts only while the player is alive, not invisible and without a kamikaze
        // aura. The player loses 10 hp and 20 screen_x, and the rocket loses 50. Setting
        // invisibility to 40 blocks repeat hits.
        if (my_gg_s.hp > 0)
            if (my_gg_s.invisibility <= 0)
                if (my_gg_s.kamikaze_aura == null)
                {

                    dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
                    dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
                    if (dist_y < size)
                        if (dist_z < size)
                        {
                            my_gg_s.hp -= 10;
                            my_gg_s.screen_x -= 20;
                            hp -= 50;
                            my_gg_s.invisibility = 40;
                        }
                }
	}
	

    void flashing()
    {
        // A change in hp starts a flash. Renderers on objects named body keep their material the
        // whole time.
        if (pre_hp != hp)
        {
            pre_hp = hp;
            flash = 3;
        }

       if (flash > 0)
            {
                if (flash == 3)
                    foreach (Component rend in renderers)
                        if(rend.gameObject.name!="body")
                        rend.renderer.material = white_mat;
                flash -= 1;
            }
            // Setting flash to -1 makes the restore run once per flash.
            if (flash == 0)
            {
                flash = -1;
                foreach (Component rend in renderers)
                    if (rend.gameObject.name != "body")
                    rend.renderer.material = self_mat;
            }

    }

    /// <summary>
    /// Lets other objects deal damage by message. flashing then picks up the change as a flash.
    /// </summary>
    void hp_down(float value)
    {
        hp -= value;
    }
}
