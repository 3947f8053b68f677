/*
 * Enemy that scales its hp by difficulty on the first frame. For 200 frames it eases between
 * random points above or below the camera, then eases backward in Z until it falls 130 units
 * behind the camera, where it is destroyed and counted as missed. Every 200 frames it fires three
 * homing enemy14_rocket_s rockets, each given the player reference and its own turn rate. Movement
 * goes through smooth_move_target, which stores a target and resets speeds, and
 * smooth_move_process, which accelerates and brakes each frame and reports when a new target is
 * due. Hit tests, damage flash and death with an optional bonus drop follow the same pattern as
 * the rockets.
 */
using UnityEngine;



[System.Serializable]
public class enemy14_s : MonoBehaviour
{

    public gg_s my_gg_s;

	int i;
	GameObject[] all_bullets;
	GameObject[] all_electro;
	GameObject[] all_lasers;
	GameObject[] all_simple_bullets;
	GameObject[] all_fire;

	/// <summary>
	/// Half-width of the square hit area in Y/Z. The checks scale it, e.g. 18 * 1.5 = 27.
	/// </summary>
	int size =18;
	public float hp =10;
	int under_electro;
	GameObject my_net;
	public GameObject electro_net;
	int verefy_rel;
	public Material white_mat;
	Material self_mat;
	Component[] renderers;
	Renderer curr_rend;
	int flash;
	float pre_hp;
    public GameObject bonus;
    public GameObject my_camera;
    float random_z;
    int dir_rel;
    int step;
    float speed;

    public GameObject rocket;
    enemy14_rocket_s rocket_s;
    int rocket_rel;
    /// <summary>
    /// Selects the side. With 2 the enemy stays below the camera; any other value keeps it above. A
    /// value of 1 also mirrors its Z scale and launches the 90/45/135 degree rocket fan.
    /// </summary>
    public int y;
    /// <summary>
    /// Smooth-move state: [0..2] target xyz, [3] and [4] the starting Y and Z distances rounded up,
    /// [5] and [6] current Y and Z speeds, [7] acceleration per frame.
    /// </summary>
    float[] smooth_move_vars= new float[10];

    public GameObject exp;
        
    void Start()
    {
        pre_hp = hp;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
        // Material of the first renderer, put back on every renderer after a flash.
        self_mat = renderers[0].renderer.material;
        

        if (y == 1) transform.localScale = new Vector3(1, 1,- 1);

        my_gg_s.enemy_created = my_gg_s.enemy_created + 1;

    }
    void Update()
    {
        // step is still 0 only in the first Update, so hp is multiplied once. A diff outside 1 to
        // 3 leaves hp unchanged.
        if (step == 0)
        {
            if (my_gg_s.diff == 1) hp *= my_gg_s.easy_koeff;
            if (my_gg_s.diff == 2) hp *= my_gg_s.norm_koeff;
            if (my_gg_s.diff == 3) hp *= my_gg_s.hard_koeff;
        }

        dir_rel++;
        // Fires every 200 frames, the first time at frame 200.
        if (dir_rel == 200)
        {
            dir_rel = 0;
            random_z = my_camera.transform.position.z - 100 + Random.value * 200;
            if (y == 1)
            {
                // An Euler X of 90 points local forward along world -Y. This fan heads straight
                // down, down and forward in Z, and down and back. Turn rates are 0.2, 0.15 and
                // 0.1.
                rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(90, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.random_rot = 0.2f;

                rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(45, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.random_rot = 0.15f;

                rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(135, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.random_rot = 0.1f;
            }
            else
            {
                // 270, 225 and 315 mirror the same fan upward: straight up, up and back, and up
                // and forward.
                rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(270, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.random_rot = 0.2f;

                rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(225, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.random_rot = 0.15f;

                rocket_s = ((GameObject)Instantiate(rocket, transform.position, Quaternion.Euler(315, 0, 0))).GetComponent("enemy14_rocket_s") as enemy14_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.random_rot = 0.1f;
            }
                
                
                

        }

        step++;

        // For the first 200 frames it hovers. Each time a move finishes, a new target is set with
        // acceleration 0.01, 40 to 50 units below (y == 2) or above the camera, and 80 behind to
        // 120 ahead of it in Z.
        if (step < 200)
        {
            if (y == 2)
            {
                if (smooth_move_process())
                    smooth_move_target(new Vector3(0, my_camera.transform.position.y-40-Random.value*10, my_camera.transform.position.z - 80 + Random.value * 200), 0.01f);
            }
            else
            {
                if (smooth_move_process())
                    smooth_move_target(new Vector3(0, my_camera.transform.position.y + 40 + Random.value * 10, my_camera.transform.position.z - 80 + Random.value * 200), 0.01f);
            }
        }
        else
        {


            // Afterward each new target is 200 units behind the current Z, with faster
            // acceleration 0.03, until the despawn check below fires.
            if (smooth_move_process())
                smooth_move_target(new Vector3(0, transform.position.y, transform.position.z - 200), 0.03f);
        }

        // Leaving the screen backward destroys the enemy and increases the player's miss count.
        if (transform.position.z < my_camera.transform.position.z - 130)
        {
            Destroy(gameObject);
            my_gg_s.enemy_miss = my_gg_s.enemy_miss + 1;
        }

        verefy_rel++;
        if (verefy_rel == 2)
        {
            verefy_rel = 0;


            bullets_verefy();
        }

        flashing();

        
        if (my_net != null)
            hp -= 0.3f;
        // On death, about 20% of kills drop a bonus.
        if (hp <= 0)
        {
            GameObject explosion = (GameObject)Instantiate(exp, transform.position, Quaternion.Euler(0,0,0));
            explosion.SendMessage("set_size", transform.localScale.x);
            if (Random.value > 0.8f)
                Instantiate(bonus, transform.position, Quaternion.Euler(0,0,0));
            Destroy(gameObject);        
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
    /// Fire in 27 (Y) by 18 (Z) costs 20 plus twice the power level. Weapon 3 within 27 in Y and
    /// ahead costs 7 plus the power level half the time. Simple bullets hit inside 18 by 18, and
    /// weapon 4 within 45 on both axes costs 20 half the time.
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
                if (dist_z < size)
                {
                    hp -= 20 + my_gg_s.power_level*2;
                    all_fire[i].SendMessage("enemy_collision");
                }
        }

        if (my_gg_s.weapon_type == 3)
        {

            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            if (dist_y < size * 1.5f)
                if (transform.position.z > my_gg_s.transform.position.z)
                    if (Random.value > 0.5f)
                        hp -= 7 + my_gg_s.power_level;

        }

			all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
			for(i=0; i<all_simple_bullets.Length; i++)
			{
			dist_z = Mathf.Abs(transform.position.z - all_simple_bullets[i].transform.position.z);
			dist_y = Mathf.Abs(transform.position.y - all_simple_bullets[i].transform.position.y);
			if(dist_y<size)
			if(dist_z<size)
			{
                if (all_simple_bullets[i].transform.localScale.x > 1) hp -= 10;
                else
				
				hp -= my_gg_s.damage_calc();
				
				all_simple_bullets[i].SendMessage("enemy_collision");
				
			}
			}

        if (my_gg_s.weapon_type == 4)
        {

            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if (dist_y < size*2.5f)
                if (dist_z < size*2.5f)
                    if(Random.value>0.5f)
                    hp -= 20;

        }




            // Ramming covers 18 in Y by 27 in Z. The player loses 20 hp and 20 screen_x, the enemy
            // loses 50, and invisibility 40 blocks repeat contact.
            if (my_gg_s.hp > 0)
                if (my_gg_s.invisibility <= 0)
                    if (my_gg_s.kamikaze_aura == null)
                {

                    dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
                    dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
                    if (dist_y < size)
                        if (dist_z < size*1.5f)
                       {
                           my_gg_s.hp -= 20;
                            my_gg_s.screen_x -= 20;
                            hp -= 50;
                            my_gg_s.invisibility = 40;
                        }
                }
		
	}

	/// <summary>
	/// The hp-change frame and the next one are drawn white, and the third frame restores the
	/// material.
	/// </summary>
	void flashing()
	{
		//надо ли мигать?
		if(pre_hp!=hp)
		{
			pre_hp=hp;
			flash=3;
		}
		
		//выполняем
		
		//если моргаем, то меняем текстуру на белое
		if(flash>0)
		{
			if(flash==3)
            foreach(Component rend in renderers)
            {
                rend.renderer.material = white_mat;
                
            }
			
			flash-=1;
		}
		//сбрасываем
		if(flash==0)
		{
			flash=-1;
			
		
			// Every renderer gets the first renderer's material back, so child renderers end up
			// sharing it.
			foreach(Component rend in renderers)
			
            {
                rend.renderer.material = self_mat;
            }
          
		}
		
	}
	
	void hp_down(float value)
	{
		hp-=value;
	}



/// <summary>
/// Starts a move. Example: 100 units away in Z at 0.01, speed grows by 0.01 per frame while more
/// than 50 units remain, peaking near 1 after about 100 frames, then falls by 0.01 per frame.
/// </summary>
void smooth_move_target(Vector3 position, float speed)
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
/// Called every frame. Each axis accelerates while farther than half its starting distance, brakes
/// after that, and counts as stopped once its speed drops to zero. Because the array starts zeroed,
/// the acceleration is 0 on the very first call, so it returns true and Update sets a target at
/// once.
/// </summary>
bool smooth_move_process()
{
    bool res = false;

    int stop_y=0;
    int stop_z=0;


        float dist_z = Mathf.Abs(transform.position.z - smooth_move_vars[2]);
        float dist = Mathf.Abs(transform.position.y - smooth_move_vars[1]);
        if (dist_z > smooth_move_vars[4] / 2)
            smooth_move_vars[6] += smooth_move_vars[7];
        else
        {
            smooth_move_vars[6] -= smooth_move_vars[7];
            if (smooth_move_vars[6] <= 0)
            {
                smooth_move_vars[6] = 0;
                stop_z = 1;
            } 
        }

        if (dist > smooth_move_vars[3] / 2)
            smooth_move_vars[5] += smooth_move_vars[7];
        else
        {
            smooth_move_vars[5] -= smooth_move_vars[7];
            if (smooth_move_vars[5] <= 0)
            {
                smooth_move_vars[5] = 0;
                stop_y = 1;
            }
        }
            //дальше
            if (transform.position.z < smooth_move_vars[2]) transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + smooth_move_vars[6]);
            // Each axis moves by its current speed toward the target. X is never changed.
            if(transform.position.z>smooth_move_vars[2]) transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - smooth_move_vars[6]);
            if (transform.position.y < smooth_move_vars[1]) transform.position = new Vector3(transform.position.x, transform.position.y + smooth_move_vars[5], transform.position.z);
            if (transform.position.y > smooth_move_vars[1]) transform.position = new Vector3(transform.position.x, transform.position.y - smooth_move_vars[5], transform.position.z);

        // True only when both axes have braked to a stop in this same call.
        if (stop_y == 1 && stop_z == 1) res = true;
        //если вдруг скорость нулевая, то сразу...
        if (smooth_move_vars[7] == 0) res = true;

        return res;
}
}
