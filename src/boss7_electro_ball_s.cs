/*
 * Moves a destructible projectile forward along its facing each frame and removes it once it
 * strays more than 130 units from the camera in y or z. Every second frame it tests the player's
 * fire, bullets and close-range weapons against its small box and loses hp. Touching the player
 * hurts both, and at zero hp it spawns exp and destroys itself. my_camera and my_gg_s must be set
 * before the first Update, since both are read there.
 */
using UnityEngine;

[System.Serializable]
public class boss7_electro_ball_s : MonoBehaviour {
	
	int i;
	GameObject[] all_bullets;
	GameObject[] all_fire;
	GameObject[] all_electro;
	GameObject[] all_lasers;
	GameObject[] all_simple_bullets;
	/// <summary>
	/// Box half-sizes derived from size: 14 for bullets and contact, 21 in y for fire, about 18.2
	/// for weapon type 3 and 35 for weapon type 4.
	/// </summary>
	int size=14;
	public float hp=10;
	
	//electro
	int under_electro;
	
	GameObject my_net;
	public GameObject electro_net;
	int verefy_rel;
	
	//flash when attack 
	public Material white_mat;
	Material self_mat;
	Component[] renderers;
	Renderer curr_rend;
	int flash;
	float pre_hp;
	public GameObject bonus;
	
	public GameObject bullet;
    enemy_bullet_s bullet_s;
    public GameObject my_camera;
    int bullet_rel=70;
    public GameObject mesh;
    public GameObject blade;
	public  gg_s my_gg_s;
    public float speed;
	//attack
	public float dir_y;
	public GameObject exp;
	int step;
	float rand;
	public void Start () {
		pre_hp=hp;
		renderers=this.gameObject.GetComponentsInChildren(typeof(Renderer));
        // Random.value above 0.6 gives a 40 percent chance of speed 2; otherwise speed keeps its
        // serialized value.
        if (Random.value > 0.6f)speed = 2;
	}
	
	public void Update () {
		step+=1;
        Vector3 position = transform.position;
        position.y = transform.position.y + rand;
        transform.position = position;
         // Translate works in local space, so speed carries the ball along its own facing.
         transform.Translate(Vector3.forward * speed);
        if ((transform.position.z > my_camera.transform.position.z + 130) || (transform.position.y > my_camera.transform.position.y + 130) || (transform.position.y < my_camera.transform.position.y -130) || (transform.position.z < my_camera.transform.position.z - 130))
        {
            Destroy(this.gameObject);
        }
        verefy_rel+=1;
		if(verefy_rel==2){
			verefy_rel=0;
			bullets_verefy();;
		}
        // Checked after the collision pass in the same frame, so a hit that drops hp to zero
        // explodes at once.
        if (hp <= 0)
        {
            Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0));
            Destroy(this.gameObject);
        }
    }
	
	public void pause() {
		enabled = false;
	}
	
	public void play() {
		enabled = true;
	}
	public void hp_down(float value) {
		hp-=value;
	}


	/// <summary>
	/// Damage here is not divided by any factor, so one bullet scaled above 1 removes all of the
	/// default 10 hp.
	/// </summary>
	public void bullets_verefy() {
		float differb1;
		float differb2;
		
		//проверка столкновения с огнемётом
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		for(i=0;i<all_fire.Length;i++){
			differb2=Mathf.Abs(transform.position.z-(all_fire[i].transform.position.z));
			differb1=Mathf.Abs(transform.position.y-(all_fire[i].transform.position.y));
			if((differb1<size*1.5f)&&(differb2<size)){
				hp-=20+my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");
			}
		}

        if (my_gg_s.weapon_type == 3)
        {
            //ромай сзади
            differb1 = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            if (differb1 < size*1.3f)
                if ((transform.position.z > my_gg_s.transform.position.z) && (Random.value > 0.5f))
                {
                    // Weapon type 3 lands only on about half of the qualifying checks, by a coin
                    // flip on Random.value.
                    hp -= 7 + my_gg_s.power_level;
                }
        }
		//столкновение с простыми пульками
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		for(i=0;i<all_simple_bullets.Length;i++){
			//collision verefy
			differb2=Mathf.Abs(transform.position.z-(all_simple_bullets[i].transform.position.z));
			differb1=Mathf.Abs(transform.position.y-(all_simple_bullets[i].transform.position.y));
			if((differb1<size)&&(differb2<size)){
				if(all_simple_bullets[i].transform.localScale.x>1)hp-=10;
				else hp-=my_gg_s.damage_calc();
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
		}
		//электро
        if (my_gg_s.weapon_type == 4)
        {
            differb1 = Mathf.Abs(my_gg_s.transform.position.y - transform.position.y);
            differb2 = Mathf.Abs(my_gg_s.transform.position.z - transform.position.z);
            if ((differb1 < size * 2.5f) && (differb2 < size*2.5f)) {
                // Weapon type 4 likewise hits on about half of the checks within 35 units.
                if (Random.value > 0.5f) hp -= 20;
            }
        }
		//ромай
		if(my_gg_s.hp>0){
			if(my_gg_s.invisibility<=0){
				if(my_gg_s.kamikaze_aura==null){
					differb1=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
					differb2=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
					// Contact also costs the ball 50 hp, so with the default 10 hp it explodes in
					// the same Update.
					if((differb1<size)&&(differb2<size)){
						my_gg_s.hp-=20;	
						my_gg_s.screen_x-=20;	
						hp-=50;
						my_gg_s.invisibility=40;
						
						
					}
				}
			}
		}
	}
}
