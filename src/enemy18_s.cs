using System;
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class enemy18_s : MonoBehaviour
{
	public gg_s 	my_gg_s;
	public	float	hp = 10;
	public	GameObject	electro_net;
	public Material	white_mat;
	public GameObject	bonus;
	public GameObject	bullet;
	public GameObject	my_camera;
	public	float	speed;
	public GameObject	exp;
	public GameObject	gate;
	
	private System.Int32	i;
	private GameObject[]	all_bullets;
	private GameObject[]	all_electro;
	private GameObject[]	all_lasers;
	private GameObject[]	all_simple_bullets;
	private GameObject[]	all_fire;
	private System.Int32	size = 13;
	private System.Int32	under_electro;
	private GameObject	my_net;
	private System.Int32	verefy_rel;
	private Material	self_mat;
	private Component[]	renderers;
	private Renderer	curr_rend;
	private System.Int32	flash;
	private float	pre_hp;
	private enemy_bullet_s	bullet_s;
	private System.Int32	bullet_rel = 70;
	private float	target_y 	= 0;
	private System.Int32	off_y 	= 0;
	private System.Int32	step;
	private System.Int32	random_shoot;
	private float	pre_y 	= 0;
	
	public void Start()
	{
		pre_hp = hp;
		renderers = ((MonoBehaviour)this).gameObject.GetComponentsInChildren(typeof(Renderer));
		self_mat = ((Renderer)renderers[0]).material;
		random_shoot = (20 + (int) (UnityEngine.Random.value * 80));
	}
	
	public void Update()
	{
		if (step == 0)
		{
			if (my_gg_s.diff == 1)
			{
				hp *= my_gg_s.easy_koeff;
			}
			if (my_gg_s.diff == 2)
			{
				hp *= my_gg_s.norm_koeff;
			}
			if (my_gg_s.diff == 3)
			{
				hp *= my_gg_s.hard_koeff;
			}
		}
		if (step > 30)
		{
			if (!(((MonoBehaviour)this).transform.position.z <= ((MonoBehaviour)my_gg_s).transform.position.z))
			{
				if (off_y == 0)
				{
					target_y = ((MonoBehaviour)my_gg_s).transform.position.y;
				}
			}
			else
			{
				off_y = 1;
			}
			float y = (((MonoBehaviour)this).transform.position.y - ((((MonoBehaviour)this).transform.position.y - target_y) / 30));
			Vector3 tmp0 = ((MonoBehaviour)this).transform.position;
			float value0 = tmp0.y = y;
			Vector3 value1 = tmp0;
			((MonoBehaviour)this).transform.position = value1;
		}
		else
		{
			float y2 = (gate.transform.position.y + 30);
			Vector3 tmp1 = ((MonoBehaviour)this).transform.position;
			float value2 = tmp1.y = y2;
			Vector3 value3 = tmp1;
			((MonoBehaviour)this).transform.position = value3;
		}
		step++;
		if (step == random_shoot)
		{
			bullet_s = (((GameObject)Instantiate(bullet, ((MonoBehaviour)this).transform.position, Quaternion.LookRotation((((MonoBehaviour)my_gg_s).transform.position - ((MonoBehaviour)this).transform.position)))).GetComponent("enemy_bullet_s") as enemy_bullet_s);
			bullet_s.my_camera = my_camera;
			bullet_s.my_gg_s = my_gg_s;
			bullet_s.speed = 2;
		}
		float z = (((MonoBehaviour)this).transform.position.z - speed);
		Vector3 tmp2 = ((MonoBehaviour)this).transform.position;
		float value7 = tmp2.z = z;
		Vector3 value8 = tmp2;
		((MonoBehaviour)this).transform.position = value8;
		if (!(((MonoBehaviour)this).transform.position.z >= (my_camera.transform.position.z - 130)))
		{
			Destroy(((MonoBehaviour)this).gameObject);
		}
		verefy_rel++;
		if (verefy_rel == 2)
		{
			verefy_rel = 0;
			bullets_verefy();
		}
		flashing();
		if (my_net != null)
		{
			hp -= 0.3f;
		}
		if (!(hp > 0))
		{
			((GameObject)Instantiate(exp, ((MonoBehaviour)this).transform.position, Quaternion.Euler(0, 0, 0))).SendMessage("set_size", ((MonoBehaviour)this).transform.localScale.x);
			if (UnityEngine.Random.value <= 0.8f)
			{
				Instantiate(bonus, ((MonoBehaviour)this).transform.position, Quaternion.Euler(0, 0, 0));
			}
			Destroy(((MonoBehaviour)this).gameObject);
		}
		if (!(pre_y >= ((MonoBehaviour)this).transform.position.y))
		{
			((MonoBehaviour)this).transform.rotation = Quaternion.Slerp(((MonoBehaviour)this).transform.rotation, Quaternion.Euler(0, 0, 45), 0.1f);
		}
		else
		{
			((MonoBehaviour)this).transform.rotation = Quaternion.Slerp(((MonoBehaviour)this).transform.rotation, Quaternion.Euler(0, 0, -45), 0.1f);
		}
		pre_y = ((MonoBehaviour)this).transform.position.y;
	}
	
	public virtual void pause()
	{
		((Behaviour)this).enabled = false;
	}
	
	public virtual void play()
	{
		((Behaviour)this).enabled = true;
	}
	
	public virtual void bullets_verefy()
	{
		float	v_y = 0;
		float	v_x = 0;
		all_fire = GameObject.FindGameObjectsWithTag("fire");
		i = 0;
		while (i < all_fire.Length)
		{
			v_x = Mathf.Abs((((MonoBehaviour)this).transform.position.z - all_fire[i].transform.position.z));
			v_y = Mathf.Abs((((MonoBehaviour)this).transform.position.y - all_fire[i].transform.position.y));
			if (!(v_y >= (size * 1.5f)) && !(v_x >= size))
			{
				hp -= (20 + (my_gg_s.power_level * 2));
				all_fire[i].SendMessage("enemy_collision");
			}
			i++;
		}
		if (my_gg_s.weapon_type == 3)
		{
			v_y = Mathf.Abs((((MonoBehaviour)my_gg_s).transform.position.y - ((MonoBehaviour)this).transform.position.y));
			if (!(v_y >= (size * 1.5f)))
			{
				if (!(((MonoBehaviour)this).transform.position.z <= ((MonoBehaviour)my_gg_s).transform.position.z))
				{
					if (!(UnityEngine.Random.value <= 0.5f))
					{
						hp -= (7 + my_gg_s.power_level);
					}
				}
			}
		}
		all_simple_bullets = GameObject.FindGameObjectsWithTag("simple_bullet");
		i = 0;
		while (i < all_simple_bullets.Length)
		{
			v_x = Mathf.Abs((((MonoBehaviour)this).transform.position.z - all_simple_bullets[i].transform.position.z));
			v_y = Mathf.Abs((((MonoBehaviour)this).transform.position.y - all_simple_bullets[i].transform.position.y));
			if (!(v_y >= size) && !(v_x >= size))
			{
				if (!(all_simple_bullets[i].transform.localScale.x <= 1))
				{
					hp -= 10;
				}
				else
				{
					hp -= my_gg_s.damage_calc();
				}
				all_simple_bullets[i].SendMessage("enemy_collision");
			}
			i++;
		}
		if (my_gg_s.weapon_type == 4)
		{
			v_y = Mathf.Abs((((MonoBehaviour)my_gg_s).transform.position.y - ((MonoBehaviour)this).transform.position.y));
			v_x = Mathf.Abs((((MonoBehaviour)my_gg_s).transform.position.z - ((MonoBehaviour)this).transform.position.z));
			if (!(v_y >= (size * 2.5f)) && !(v_x >= (size * 2.5f)))
			{
				if (!(UnityEngine.Random.value <= 0.5f))
				{
					hp -= 20;
				}
			}
		}
		if (!(my_gg_s.hp <= 0) && my_gg_s.invisibility <= 0 && my_gg_s.kamikaze_aura == null)
		{
			v_y = Mathf.Abs((((MonoBehaviour)my_gg_s).transform.position.y - ((MonoBehaviour)this).transform.position.y));
			v_x = Mathf.Abs((((MonoBehaviour)my_gg_s).transform.position.z - ((MonoBehaviour)this).transform.position.z));
			if (!(v_y >= size) && !(v_x >= size))
			{
				my_gg_s.hp = (my_gg_s.hp - 20);
				my_gg_s.screen_x -= 20;
				hp -= 50;
				my_gg_s.invisibility = 40;
			}
		}
	}
	
	public virtual void flashing()
	{
		if (pre_hp != hp)
		{
			pre_hp = hp;
			flash = 3;
		}
		if (flash > 0)
		{
			if (flash == 3)
			{
				int i;
                Component[] tmp3 = renderers;
				for (i = 0; i < tmp3.Length; i++)
				{
					((Renderer)tmp3[i]).material = white_mat;
				}
			}
			--flash;
		}
		if (flash == 0)
		{
			flash = -1;
			int ua;
			Component[] tmp4 = renderers;
			for (ua = 0; ua < tmp4.Length; ua++)
			{
				((Renderer)tmp4[ua]).material = self_mat;
			}
		}
	}
	
	public virtual void hp_down(float value)
	{
		hp -= value;
	}
	
	public enemy18_s()
	{
		size = 13;
		hp = 10;
		bullet_rel = 70;
	}
}
