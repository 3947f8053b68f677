/*
 * Drives a basic enemy that moves one unit toward negative z per frame and keeps integer hp. Every
 * second frame bullets_verefy tests tagged bullets, electro shots, lasers and simple bullets
 * against a box of half-width size on y and z. An electro hit attaches a net child that drains hp
 * on every later frame. flashing whitens the renderers after any hp change. At zero hp the enemy
 * is destroyed, with a one in five chance of a bonus.
 */
using UnityEngine;

public class enemy_s : MonoBehaviour
{
	public gg_s my_gg_s;
	private int i;
	private GameObject[] all_bullets;
	private GameObject[] all_electro;
	private  GameObject[] all_lasers;
	private GameObject[] all_simple_bullets;
	private int size=10;
	/// <summary>
	/// hp is an int, so fractional hits are truncated: 10 minus 0.2 gives 9.8, which is stored as
	/// 9.
	/// </summary>
	private int hp=10;
	private  int under_electro;
	private GameObject my_net;
	public GameObject electro_net;
	private int verefy_rel;

	public Material white_mat;
	private Material self_mat;
	private Component[] renderers;
	private Renderer  curr_rend;
	private int flash;
	private int pre_hp;
	public GameObject bonus;
	public virtual void  Start ()
	{
		pre_hp=hp;
		renderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat=renderers[0].renderer.material;
	}

	public virtual void  Update ()
	{
		Vector3 new_pos=transform.position;
		new_pos.z=transform.position.z-1;
		transform.position=new_pos;
		verefy_rel++;
		if(verefy_rel==2)
		{
			verefy_rel=0;
	    	bullets_verefy();
		}
		flashing();

		// The net drain truncates too, so positive hp loses a whole point per frame: 9 minus 0.3
		// is 8.7, which becomes 8.
		if(my_net!=null)hp=(int)(hp-0.3f);
		if(hp<=0)
		{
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
		all_bullets =GameObject.FindGameObjectsWithTag("bullet");
		for(i=0;i<all_bullets.Length;i++)
		{
			// The inequalities are strict, so a projectile exactly size units away on y or z does
			// not hit.
			if((all_bullets[i].transform.position.z+size>transform.position.z)&&
			(all_bullets[i].transform.position.y>transform.position.y-size)&&
			(all_bullets[i].transform.position.y<transform.position.y+size)&&
			(all_bullets[i].transform.position.z-size<transform.position.z))
			{
				hp=(int)(hp-(0.2f+my_gg_s.power_level/3));
				all_bullets[i].SendMessage("enemy_collision");
			}
		}

		all_electro =GameObject.FindGameObjectsWithTag("electro");
		for(i=0;i<all_electro.Length;i++)
		{
			if((all_electro[i].transform.position.z+size>transform.position.z)&&
			(all_electro[i].transform.position.y>transform.position.y-size)&&
			(all_electro[i].transform.position.y<transform.position.y+size)&&
			(all_electro[i].transform.position.z-size<transform.position.z))
			{
				hp=(int)(hp-(0.5f+my_gg_s.power_level/3));
				// Only one net is ever created. It is shifted 4 units on x and parented so it
				// follows the enemy.
				if(my_net==null)
				{
					under_electro=1;

					my_net=Instantiate(electro_net,transform.position,electro_net.transform.rotation) as GameObject;
					float x;
					x=my_net.transform.position.x-4;
					my_net.transform.position=new Vector3(x,my_net.transform.position.y,my_net.transform.position.z);
					my_net.transform.parent=transform;
				}
			}
		}

		all_lasers =GameObject.FindGameObjectsWithTag("laser");
		for(i=0;i<all_lasers.Length;i++)
		{
			// Lasers use a box twice as wide and are not told about the hit, so they keep dealing
			// damage on every check while they overlap.
			if((all_lasers[i].transform.position.z+size*2>transform.position.z)&&
			(all_lasers[i].transform.position.y>transform.position.y-size*2)&&
			(all_lasers[i].transform.position.y<transform.position.y+size*2)&&
			(all_lasers[i].transform.position.z-size*2<transform.position.z))
				hp=(int)(hp-(2+my_gg_s.power_level/2));
		}

		all_simple_bullets =GameObject.FindGameObjectsWithTag("simple_bullet");
		for(i=0;i<all_simple_bullets.Length;i++)
		{
			if((all_simple_bullets[i].transform.position.z+size>transform.position.z)&&
			(all_simple_bullets[i].transform.position.y>transform.position.y-size)&&
			(all_simple_bullets[i].transform.position.y<transform.position.y+size)&&
			(all_simple_bullets[i].transform.position.z-size<transform.position.z))
				{
					// Simple bullets scaled above 1 on x deal a flat 10 regardless of power level.
					if(all_simple_bullets[i].transform.localScale.x>1)
						hp-=10;
					else
			        	hp=(int)(hp-(2+my_gg_s.power_level));
					all_simple_bullets[i].SendMessage("enemy_collision");
				}
		}
	}
	public virtual void flashing ()
	{
		// A change turns the renderers white on that frame, and the shared original material
		// returns two frames later.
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
}
