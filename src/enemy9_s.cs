/*
 * Drives one enemy that climbs on y with a slowing speed, then after frame 70 also speeds up
 * toward negative z while dropping bombs. Every second frame bullets_verefy compares positions in
 * the y-z plane against tagged projectiles, the player's weapon mode and the player itself, and
 * lowers hp. flashing then reacts to any change in hp. The enemy dies at zero hp or below, or is
 * removed and counted as missed once it is 140 units behind the camera on z.
 */
using UnityEngine;

public class enemy9_s : MonoBehaviour
{
	public gg_s my_gg_s;
	private int i;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private  GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private GameObject[] all_fire;
	/// <summary>
	/// Half-extent of the hit box. Most checks scale it; fire, for example, hits within 27 on y and
	/// 18 on z.
	/// </summary>
	private int size=18;
	public  float hp=10;
	private  int under_electro;
	private GameObject my_net;
	public GameObject electro_net;
	private int verefy_rel;

	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer  curr_rend;
	private int flash;
	private float pre_hp;
	public GameObject bonus;

	public GameObject bomb;
	public GameObject my_camera;
	private int bomb_rel;
	private float speed;
	private int step;
	private float speed2=2;

	public GameObject exp;
	public virtual void  Start ()
	{
		// Baseline for flashing: any later difference between this and hp starts the white flash.
		pre_hp=hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		// Every renderer is later restored to this single material, taken from the first child
		// renderer, so at least one Renderer must exist.
		self_mat=renderers[0].renderer.material;

		my_gg_s.enemy_created++;
	}

	public virtual void  Update ()
	{
		// step is still 0 only on the first Update, so the difficulty factor multiplies hp exactly
		// once.
		if(step==0)
		{
			if(my_gg_s.diff==1)hp*=my_gg_s.easy_koeff;
			if(my_gg_s.diff==2)hp*=my_gg_s.norm_koeff;
			if(my_gg_s.diff==3)hp*=my_gg_s.hard_koeff;
		}
		// Climb speed falls from 2 by 0.013 per frame and stops at 0.15, which it reaches after
		// about 143 frames.
		speed2-=0.013f;
		if(!(speed2>=0.15f))speed2=0.15f;
		Vector3 new_pos=transform.position;
		new_pos.y+=speed2;
		transform.position=new_pos;
		step++;
		if(step>70)
		{
			speed+=0.01f;
			new_pos=transform.position;
			new_pos.z-=speed;
			transform.position=new_pos;
			bomb_rel++;
			// bomb_rel resets once it passes 30, so after frame 70 a bomb drops every 31 frames
			// and is handed the shared player script.
			if(bomb_rel>30)
			{
				bomb_rel=0;
				enemy9_bomb_s bomb_s=(Instantiate(bomb,transform.position,Quaternion.Euler(0,0,0)) as GameObject).GetComponent("enemy9_bomb_s") as enemy9_bomb_s;
				bomb_s.my_gg_s=my_gg_s;
			}
		}

		if(transform.position.z<my_camera.transform.position.z-140)
		{
			Destroy(gameObject);
			my_gg_s.enemy_miss++;
		}

		// Collision checks run every second frame, so all per-check damage below applies at half
		// the frame rate.
		verefy_rel++;
		if(verefy_rel==2)
		{
			verefy_rel=0;
			bullets_verefy();
		}
		flashing();

		if(my_net!=null)hp-=0.3f;


		if(hp<=0)
		{
			(GameObject.Instantiate(exp,transform.position,Quaternion.Euler(0,0,0)) as GameObject)
				.SendMessage("set_size",transform.localScale.x);
			// Random.value above 0.8 gives about a one in five chance of a bonus.
			if(Random.value>0.8f)
				GameObject.Instantiate(bonus,transform.position,Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
	}
	public virtual void pause ()
	{
		enabled=false;
	}
	public virtual void play ()
	{
		enabled=true;
	}
	public virtual void bullets_verefy ()
	{
		float a_dist;
		float z_dist;

		all_fire=GameObject.FindGameObjectsWithTag("fire");
		for(i=0;i<all_fire.Length;i++)
		{
			z_dist=Mathf.Abs(transform.position.z-all_fire[i].transform.position.z);
			a_dist=Mathf.Abs(transform.position.y-all_fire[i].transform.position.y);
			if(a_dist<size*1.5f&&z_dist<size)
			{
				hp-=30+my_gg_s.power_level*2;
				all_fire[i].SendMessage("enemy_collision");;
			}
		}
		// With weapon type 3, the enemy takes 7 plus the power level, at a 50% chance per check,
		// when it is within 27 of the player on y and ahead of it on z.
		if(my_gg_s.weapon_type==3)
		{
			a_dist=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			if(a_dist<size*1.5f)
				if(transform.position.z>my_gg_s.transform.position.z)
					if(Random.value>0.5f)
					hp-=7+my_gg_s.power_level;
		}

		all_simple_bullets=GameObject.FindGameObjectsWithTag("simple_bullet");
		for(i=0;i<all_simple_bullets.Length;i++)
		{
			z_dist=Mathf.Abs(transform.position.z-all_simple_bullets[i].transform.position.z);
			a_dist=Mathf.Abs(transform.position.y-all_simple_bullets[i].transform.position.y);
			if(a_dist<size)
				if(z_dist<size)
				{
					// Simple bullets scaled above 1 on x deal a flat 10; others use the player's
					// damage_calc.
					if(all_simple_bullets[i].transform.localScale.x>1)
						hp-=10;
					else
						hp-=my_gg_s.damage_calc();
					all_simple_bullets[i].SendMessage("enemy_collision");
				}
		}


		if(my_gg_s.weapon_type==4)
		{
			a_dist=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			z_dist=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
			if(a_dist<size*2.5f)
				if(z_dist<size*2.5f)
					if(Random.value>0.5f)
						hp-=20;
		}

		// A ram counts only while the player is alive, not invisible and without a kamikaze aura.
		// Setting invisibility to 40 blocks further ram hits while it stays above zero.
		if(my_gg_s.hp>0)
			if(my_gg_s.invisibility<=0)
				if(my_gg_s.kamikaze_aura==null)
		{
			a_dist=Mathf.Abs(my_gg_s.transform.position.y-transform.position.y);
			z_dist=Mathf.Abs(my_gg_s.transform.position.z-transform.position.z);
			if(a_dist<size)
				if(z_dist<size*2)
			{
				my_gg_s.hp-=20;
				my_gg_s.screen_x-=20;
				hp-=50;
				my_gg_s.invisibility=40;
			}
		}
	}
	public virtual void flashing ()
	{
		// Trace: a hit sets flash to 3 and applies white, later frames count 2, 1, 0, and at 0 the
		// original material returns and flash parks at -1. Damage on every frame keeps resetting
		// it to 3.
		if(pre_hp!=hp)
		{
			pre_hp=hp;
			flash=3;
		}
		if(flash>0)
		{
			if(flash==3)
			{
				foreach(Component r in renderers)r.renderer.material=white_mat;
			}
			flash=flash-1;
		}

		if(flash==0)
		{
			flash=-1;
			foreach(Component r in renderers)r.renderer.material=self_mat;
		}
	}
	public virtual void hp_down(float value)
	{
		hp-=value;
	}
}
