/*
 * Drives a boss that cycles through four timed attack phases. In each phase it glides toward
 * random points near the camera or the player, speeding up and then braking, and spawns bullets,
 * lasers or rockets. Update advances a frame counter step, which picks the phase, and a second
 * counter rel, which times shots inside it; rel is not reset between phases. Every second frame
 * bullets_verefy takes damage from nearby player projectiles and weapons and hurts the player on
 * contact, and flashing turns the model white when hp changes. Each frame pushes hp to the
 * gameplay GUI, and at zero hp the boss is destroyed and end is spawned.
 */
using UnityEngine;

[System.Serializable]
public class boss6_s : MonoBehaviour {
	int i;
	GameObject[] all_bullets;
	GameObject[] all_electro;
	GameObject[] all_lasers;
	GameObject[] all_simple_bullets;
	GameObject[] all_fire;
	/// <summary>
	/// Every collision box below is derived from size on the y and z axes: 58/2 = 29, 58/1.2 ≈
	/// 48.3, 58/1.5 ≈ 38.7 and 58*1.5 = 87 world units.
	/// </summary>
	int size=58;
	public float hp=10;
	int under_electro;
	int verefy_rel;
	//flash when attack 
	public Material white_mat;
	Material self_mat;
	Component[] renderers;
	Renderer curr_rend;
	/// <summary>
	/// Countdown for the hit flash: 2 on the frame hp changes, 0 when materials must be restored,
	/// -1 when idle. It starts at 0, so the first Update already assigns self_mat to the renderers.
	/// </summary>
	int flash;
	float pre_hp;
	GameObject my_camera;
	gg_s my_gg_s;
	/// <summary>
	/// Current attack phase, 0 to 3; phase 3 wraps back to 0.
	/// </summary>
	int mode;
	/// <summary>
	/// Frames spent in the current phase; phases 0 to 3 end at 300, 400, 400 and 500 frames.
	/// </summary>
	int step;
	//attack
	//bullet
	public GameObject bullet;
	public GameObject laser;
	boss4_laser_red_s laser_s;
	enemy_bullet_s bullet_s;
	int bullet_rel;
	gameplay_gui_s gui;
	//smooth move
	float[] smooth_move_vars=new float[10];
	//bonus
	public GameObject bonus;
	public int bonus_rel;
	bonus_base_s bonus_s;
	//speed
	float speed;
	int rocket_z=-100;
	int damage_rel;
	public GameObject end;
	public GameObject bullet_cannon;
	public GameObject laser_cannon;
	public GameObject bullet_cannon_point;
	public GameObject laser_cannon_point;
	float y;
	gg_s gg;
	float rot;
	//attack
	int rel;
	public GameObject laser2;
	boss4_laser_blue_s laser2_s;
	float laser_angle;
	public GameObject rocket;
	boss5_rocket_s rocket_s;

	//----------------------------------------------------
	public GameObject sound_shot;
	public GameObject sound_rocket;
	public GameObject sound_laser;
	public GameObject sound_laser_shot;
	/// <summary>
	/// Start needs at least two renderers on this object and its children, because the normal
	/// material is read from the second one. The boss then begins gliding to 110 units ahead of and
	/// 10 below the camera, with a slow acceleration of 0.005.
	/// </summary>
	public void Start () {
        gui = GameObject.Find("gui_drawer").GetComponent("gameplay_gui_s") as gameplay_gui_s;
        gui.show_boss_hp = 1;
        my_camera = GameObject.Find("camera");
        my_gg_s=GameObject.Find("gg").GetComponent("gg_s") as gg_s;
        pre_hp = hp;
        renderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
        self_mat=renderers[1].renderer.material;
        smooth_move_target(new Vector3(0,my_camera.transform.position.y-10,my_camera.transform.position.z+110),0.005f);
        my_gg_s.enemy_created += 1;
        audio.volume = my_gg_s.sound_value;


    }
	
	public void Update () {
        // Cast to int when handed to the bullet, so 3.5 becomes 3.
        float bullet_speed = 3.5f;
        step += 1;
        if (mode == 0) {
            // Aims the cannon's rotation about x at the player in the z-y plane through
            // smooth_rotate, which turns at most 12 degrees per frame with rot_speed 5.
            bullet_cannon.transform.rotation = Quaternion.Euler(smooth_rotate(new Vector2(bullet_cannon.transform.position.z, bullet_cannon.transform.position.y), new Vector2(my_gg_s.transform.position.z, my_gg_s.transform.position.y), 5), 0, 0);
            rel += 1;
            // Six shots per 150-frame cycle, 10 frames apart, followed by a pause until rel wraps
            // at 150.
            if (rel == 20 || rel == 30 || rel == 40 || rel == 50 || rel == 60 || rel == 70)
            {
                (Instantiate(sound_shot, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", my_gg_s.sound_value);
                bullet_s = (Instantiate(bullet, bullet_cannon_point.transform.position, bullet_cannon.transform.rotation) as GameObject).GetComponent("enemy_bullet_s") as enemy_bullet_s;
                bullet_s.speed = (int)bullet_speed;
                bullet_s.size = 12;
                bullet_s.my_camera = my_camera;
                bullet_s.my_gg_s = my_gg_s;
                // The bullet starts 5 units out along the cannon's forward axis and is 2 units
                // larger on each axis than the prefab.
                bullet_s.transform.Translate(Vector3.forward * 5);
                bullet_s.transform.localScale = bullet_s.transform.localScale + new Vector3(2, 2, 2);
            }
            if (rel == 150) rel = 0;
            // A new random target within 30 units of the camera in y and 20 in z is picked only
            // once the previous glide reports arrival.
            if (smooth_move_process())
                smooth_move_target(new Vector3(0, my_camera.transform.position.y - 30 + Random.value * 60, my_camera.transform.position.z - 20 + Random.value * 40), 0.03f);
            // The mode checks are separate ifs, so the next phase's block already runs in the
            // frame the phase switches.
            if (step == 300) {
                step = 0;
                mode += 1;
            }
        }
        if (mode == 1)
        {
            // Sent every frame of this phase, not just once; the colour is set back to normal when
            // the phase ends.
            GameObject.Find("back_controller").SendMessage("set_color", "black");
            if (smooth_move_process())
                smooth_move_target(new Vector3(0, my_gg_s.transform.position.y - 10 + Random.value * 20, my_camera.transform.position.z + 70 + Random.value * 40), 0.08f);
            rel += 1;
            // rel > 90 gives one laser every 91 frames; it is parented to the boss so it moves
            // with it.
            if (rel > 90)
            {
                rel = 0;
                (Instantiate(laser, laser_cannon_point.transform.position, Quaternion.Euler(90, 0, 0)) as GameObject).transform.parent = this.transform;
            }
            if (step == 400)
            {
                step = 0;
                mode += 1;
                GameObject.Find("back_controller").SendMessage("set_color", "norm");
            }
        }
        if (mode == 2) {
            rel += 1;
            if (rel > 15) {
                rel = 0;
                // A new target angle between 240 and 310 degrees is chosen every 16 frames.
                laser_angle = 240 + Random.value * 70;
                (Instantiate(sound_laser_shot, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", my_gg_s.sound_value);
                laser2_s = (Instantiate(laser2, laser_cannon_point.transform.position, laser_cannon.transform.rotation) as GameObject).GetComponent("boss4_laser_blue_s") as boss4_laser_blue_s;
                laser2_s.speed = 4;
                laser2_s.my_camera = my_camera;
                laser2_s.my_gg_s = my_gg_s;
                // The blue laser is pushed 7 units out along the cannon and then flipped 180
                // degrees about x.
                laser2_s.transform.Translate(Vector3.forward*7);
                laser2_s.transform.Rotate(180,0,0);
            }

            // Each frame the cannon covers 10 percent of the remaining turn toward laser_angle, so
            // it sweeps rather than snaps.
            laser_cannon.transform.rotation=Quaternion.Lerp(laser_cannon.transform.rotation,Quaternion.Euler(laser_angle,0,0),0.1f);
            // The else pairs with the Random.value test, so with even odds the target is either a
            // random z within 100 of the camera or the player's z, 80 to 100 units above the
            // camera, and only after arrival.
            if (smooth_move_process())
            if (Random.value > 0.5f)
            smooth_move_target(new Vector3(0, my_camera.transform.position.y + 80 + Random.value * 20, my_camera.transform.position.z - 100 + Random.value * 200), 0.1f);
            else smooth_move_target(new Vector3(0, my_camera.transform.position.y + 80 + Random.value * 20, my_gg_s.transform.position.z), 0.1f);
            if (step == 400)
            {
                step = 0;
                mode += 1;
            }
        
        }
        if (mode == 3) { 
            if (smooth_move_process())
                if (Random.value > 0.5f)
                    smooth_move_target(new Vector3(0, my_camera.transform.position.y - 80 - Random.value * 20, my_camera.transform.position.z - 100 + Random.value * 200), 0.1f);
                else smooth_move_target(new Vector3(0, my_camera.transform.position.y  -80 - Random.value * 20, my_gg_s.transform.position.z), 0.1f);
            rel += 1;
            // Every 101 frames three rockets leave at -90, -50 and -130 degrees about x, each with
            // a smaller random_rot.
            if (rel > 100) {
                rel = 0;
                (Instantiate(sound_rocket, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject).SendMessage("set_volume", my_gg_s.sound_value);
                rocket_s = (Instantiate(rocket, transform.position, Quaternion.Euler(-90, 0, 0)) as GameObject).GetComponent("boss5_rocket_s") as boss5_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.speed = 2;
                rocket_s.random_rot = 0.2f;
                rocket_s = (Instantiate(rocket, transform.position, Quaternion.Euler(-50, 0, 0)) as GameObject).GetComponent("boss5_rocket_s") as boss5_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.speed = 2;
                rocket_s.random_rot = 0.15f;
                rocket_s = (Instantiate(rocket, transform.position, Quaternion.Euler(-130, 0, 0)) as GameObject).GetComponent("boss5_rocket_s") as boss5_rocket_s;
                rocket_s.my_gg_s = my_gg_s;
                rocket_s.speed = 2;
                rocket_s.random_rot = 0.1f;
            
            }
            
            // On wrapping back to phase 0, a bonus with index 1 is dropped 150 units ahead of the
            // camera and the laser cannon is straightened.
            if (step == 500)
            { 
                step = 0;
                mode = 0; 
                bonus_s=(Instantiate(bonus, new Vector3(0,my_camera.transform.position.y,my_camera.transform.position.z+150), Quaternion.Euler(0,0,0)) as GameObject).GetComponent("bonus_base_s") as bonus_base_s;
                bonus_s.index = 1;
                laser_cannon.transform.rotation=Quaternion.Euler(0,0,0);    
            
            }
        }


        
        verefy_rel += 1;
        // Collisions are checked only on every second frame, which halves how often each damage
        // rule in bullets_verefy can apply.
        if (verefy_rel == 2)
        {
            verefy_rel = 0;
            bullets_verefy(); ;
        }
        flashing();
        // Destroy takes effect at the end of the frame, so the GUI line below still runs and
        // receives the final hp.
        if (hp <= 0) {
            Destroy(this.gameObject);
            Instantiate(end, transform.position, transform.rotation);
            gui.show_boss_hp = 0;
        }
        gui.boss_hp = hp;
	}

	/// <summary>
	/// Disabling the component stops Update, freezing movement, attacks and damage checks until
	/// play re-enables it.
	/// </summary>
	public void pause() {
		enabled = false;
	}
	
	public void play() {
		enabled = true;
	}
	
	public void bullets_verefy() {
		float dist_y;
		float dist_z;
		// Every hit is divided by k. With boss_koeff 1, a fire hit at power_level 2 costs (38 +
		// 12) / 5000 = 0.01 hp.
		float k = 5000 * my_gg_s.boss_koeff;
		//проверка столкновения с огнемётом
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		// Each fire object inside the box of about 48.3 units in y and 29 in z damages the boss
		// separately and is told it collided.
		for(i=0;i<all_fire.Length;i++){
			dist_z=Mathf.Abs(transform.position.z-(all_fire[i].transform.position.z));
			dist_y=Mathf.Abs(transform.position.y-(all_fire[i].transform.position.y));
			if((dist_y<size/1.2f)&&(dist_z<size/2.0f)){
				hp-=(38+my_gg_s.power_level*6)/k;
				all_fire[i].SendMessage("enemy_collision");
			}
		}
        // Weapon type 3 hurts the boss while the player is within about 38.7 units in y and at a
        // lower z. Damage lands on every second qualifying check, which is every fourth frame.
        if (my_gg_s.weapon_type == 3)
        {
            //ромай сзади
            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            if (dist_y < size / 1.5f)
                if (transform.position.z > my_gg_s.transform.position.z)
                {
                    damage_rel++;
                    if (damage_rel > 1) {
                        damage_rel = 0;
                        hp -= (10 + my_gg_s.power_level*2)/k;
                    }
                }
        }
		//столкновение с простыми пульками
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for(i=0;i<all_simple_bullets.Length;i++){
			//collision verefy
			dist_z=Mathf.Abs(transform.position.z-(all_simple_bullets[i].transform.position.z));
			dist_y=Mathf.Abs(transform.position.y-(all_simple_bullets[i].transform.position.y));
			if((dist_y<size/2.0f)&&(dist_z<size)){
				// Bullets scaled above 1 on x deal a fixed 15 before division by k; the others use
				// the player's damage_calc.
				if(all_simple_bullets[i].transform.localScale.x>1)hp-=15/k;
				else hp-=my_gg_s.damage_calc()/k;
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		//электро
        if (my_gg_s.weapon_type == 4)
        {
            dist_y = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            dist_z = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            // Weapon type 4 reaches 87 units on both axes and shares damage_rel with weapon type
            // 3, dealing 20/k on every second qualifying check.
            if ((dist_y < size * 1.5f) && (dist_z < size * 1.5f)) {

                damage_rel++;
                if (damage_rel > 1) {
                    damage_rel = 0;
                    hp -= 20/k;
 
              
                }
            }
        }
		//ромай
		if(my_gg_s.hp>0){
			if(my_gg_s.invisibility<=0){
				if(my_gg_s.kamikaze_aura==null){
					dist_y=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
					dist_z=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
					// Contact with a living player who is not invisible and has no kamikaze_aura
					// costs the player 20 hp and 20 screen_x. It also sets invisibility to 40,
					// which blocks this branch while it stays above zero.
					if((dist_y<size/2.0f)&&(dist_z<size)){
						my_gg_s.hp-=20;	
						my_gg_s.screen_x-=20;
						my_gg_s.invisibility=40;				
					}
				}
			}
		}
	}

	/// <summary>
	/// Trace: on the frame hp changes, flash becomes 2, renderers turn white and flash falls to 1.
	/// On the next frame it falls to 0, materials are restored and flash ends at -1. Damage on
	/// every frame keeps resetting it to 2, so the boss stays white.
	/// </summary>
	public void flashing() {
		if(pre_hp!=hp){
			pre_hp=hp;
			flash=2;
		}
		if(flash>0){
			if(flash==2)
            {
                for (int i = 0; i < renderers.Length; i++) if(renderers[i].gameObject.name!= "boss6_ef") renderers[i].renderer.material = white_mat;
            }
			flash--;
		}
		if(flash==0){
			flash=-1;
			// Every renderer except boss6_ef receives the single material taken from renderers[1]
			// in Start, whatever material it started with.
			for (int i = 0; i < renderers.Length; i++) if(renderers[i].gameObject.name!= "boss6_ef") renderers[i].renderer.material = self_mat;
		}
	}

	/// <summary>
	/// Lowers hp without dividing by k; the change still triggers a flash on the next flashing
	/// call.
	/// </summary>
	public void hp_down(float value) {
		hp-=value;
	}
	
	/// <summary>
	/// Slots 0-2 hold the target, and slots 3 and 4 the starting y and z distances rounded up.
	/// Slots 5 and 6 hold the current y and z step sizes, reset to zero, and slot 7 the
	/// acceleration; x is stored but never moved toward.
	/// </summary>
	public void smooth_move_target(Vector3 position,float speed) {
		smooth_move_vars[0]=position.x;
		smooth_move_vars[1]=position.y;
		smooth_move_vars[2]=position.z;
		smooth_move_vars[4]=Mathf.Ceil (Mathf.Abs(transform.position.z-smooth_move_vars[2]));
		smooth_move_vars[3]=Mathf.Ceil (Mathf.Abs(transform.position.y-smooth_move_vars[1]));
		smooth_move_vars[6]=0;
		smooth_move_vars[5]=0;
		smooth_move_vars[7]=speed;
	}

	/// <summary>
	/// Each axis accelerates by slot 7 while more than half its starting distance remains, then
	/// decelerates, and it counts as finished once its step falls to zero. With distance 10 and
	/// acceleration 1, steps 1, 2, 3 leave 4, then 2, 1 and 0 leave it 1 short. Steps are not
	/// clamped to the remaining distance, so the position can pass the target and come back.
	/// </summary>
	public bool smooth_move_process() {
		bool ret_val=false;
		int y=0;
		int z=0;
		// Despite the names, dist_y holds the z distance and dist_z the y distance, compared
		// against slots 4 and 3.
		float dist_y=Mathf.Abs(transform.position.z-smooth_move_vars[2]);
		float dist_z=Mathf.Abs(transform.position.y-smooth_move_vars[1]);
		
		//count z modification
		if(dist_y>smooth_move_vars[4]/2){
			smooth_move_vars[6]+=smooth_move_vars[7];		
		}
		else{
			smooth_move_vars[6]-=smooth_move_vars[7];
			
			// An axis that starts at distance 0 finishes on the first call, since 0 is not greater
			// than half of 0.
			if(smooth_move_vars[6]<=0){
				smooth_move_vars[6]=0;
				z=1;			
			}//корректируем шаг	
		}
		//count y modification
		if(dist_z>smooth_move_vars[3]/2){
			smooth_move_vars[5]+=smooth_move_vars[7];		
		}
		else{
			smooth_move_vars[5]-=smooth_move_vars[7];
			
			if(smooth_move_vars[5]<=0){
				smooth_move_vars[5]=0;
				y=1;			
			}
		}//корректируем шаг
		
		//move z
		if(transform.position.z<smooth_move_vars[2]){
			Vector3 position = transform.position;
			position.z = transform.position.z+smooth_move_vars[6];
			transform.position = position;
		}
		if(transform.position.z>smooth_move_vars[2]){
			Vector3 position = transform.position;
			position.z = transform.position.z-smooth_move_vars[6];
			transform.position = position;
		}
		//move y
		if(transform.position.y<smooth_move_vars[1]){
			Vector3 position = transform.position;
			position.y = transform.position.y+smooth_move_vars[5];
			transform.position = position;
		}
		if(transform.position.y>smooth_move_vars[1]){
			Vector3 position = transform.position;
			position.y = transform.position.y-smooth_move_vars[5];
			transform.position = position;
		}
		//conclusions
		if((z==1)&&(y==1)){
			ret_val=true;
		}
		// Arrival needs both axes to finish in the same call. A glide with acceleration 0 returns
		// true at once.
		if(smooth_move_vars[7]==0)ret_val=true;
		return ret_val;
	}

	
	
	/// <summary>
	/// Compares two probes 10 units from pos1, at rot+10 and rot-10 degrees. rot rises when the
	/// rot+10 probe is farther from pos2, falls when it is nearer, and stays when they are equal.
	/// The step is the chord between center, at the bearing to pos2 plus 90 degrees, and center2,
	/// at rot+180, both 30 units out. That chord is 60·|sin(Δ/2)|, where Δ is the angle between
	/// those two directions, so with rot_speed 5 the step ranges from 0 to 12 degrees. rot is kept
	/// between calls and never wrapped.
	/// </summary>
	public float smooth_rotate(Vector2 pos1, Vector2 pos2, float rot_speed) {	
		float k;
		Vector2 temp=new Vector2(pos1.x,pos1.y);
		Vector2 temp2=new Vector2(pos1.x,pos1.y);
		float rotation=(Mathf.Atan2(pos2.x-pos1.x,pos2.y-pos1.y)*Mathf.Rad2Deg+90)*Mathf.PI/180.0f;//вычисляем угол
		Vector2 center=new Vector2(pos1.x,pos1.y);
		center.x-=Mathf.Cos(rotation)*30;
		center.y+=Mathf.Sin(rotation)*30;
		
		k=(rot+10)*Mathf.PI/180.0f;		
		temp.x-=Mathf.Cos(k)*10;
		temp.y+=Mathf.Sin(k)*10;
		
		k=(rot-10)*Mathf.PI/180.0f;
		temp2.x-=Mathf.Cos(k)*10;
		temp2.y+=Mathf.Sin(k)*10;
		
		Vector2 center2=new Vector2(pos1.x,pos1.y);
		k=(rot+180)*Mathf.PI/180.0f;		
		center2.x-=Mathf.Cos(k)*30;
		center2.y+=Mathf.Sin(k)*30;
		
		float v1=Vector2.Distance(temp,new Vector2(pos2.x,pos2.y));
		float v2=Vector2.Distance(temp2,new Vector2(pos2.x,pos2.y));
		
		if(v1>v2)rot+=Vector2.Distance(center,center2)/rot_speed;	
		if(v1<v2)rot-=Vector2.Distance(center,center2)/rot_speed;
		return rot;
	
	}
}
