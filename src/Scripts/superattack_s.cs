/*
 * Runs a short super-attack effect. It darkens the background, spins two planes while growing,
 * damages all enemies and bosses once, and destroys itself after 31 frames.
 */
using UnityScript.Lang;
[System.Serializable]
public class superattack_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject plane1;
	public UnityEngine.GameObject plane2;
	private int step;
	private gg_s my_gg_s;
	private int i;
	private float[] parameters_arr;
	private UnityEngine.GameObject back_controller;
	public superattack_s()
	{
		parameters_arr = (new float[4]);
	}
	public virtual void Start()
	{
		back_controller = UnityEngine.GameObject.Find("back_controller");
		my_gg_s = UnityEngine.GameObject.Find("gg").GetComponent("gg_s") as gg_s;
		back_controller.SendMessage("set_color", "black");
		parameters_arr[0] = 1;
		parameters_arr[1] = 0;
		parameters_arr[2] = 0;
		parameters_arr[3] = 100;
		back_controller.SendMessage("change_color", parameters_arr);
	}
	public virtual void Update()
	{
		plane1.transform.Rotate(0, 0, 10);
		plane2.transform.Rotate(0, 0, -10);
		// Growth is per frame, so after 30 frames each axis is 60 units larger; the duration
		// depends on frame rate.
		transform.localScale = transform.localScale + new UnityEngine.Vector3(2, 2, 2);
		step++;
		// step only rises, so damage is dealt once: 100 to each enemy and 0.1 to each boss.
		if (step == 10)
		{
			UnityEngine.GameObject[] enemies = UnityEngine.GameObject.FindGameObjectsWithTag("enemy");
			for (i = 0; i < enemies.Length; i++)
			{
				enemies[i].SendMessage("hp_down", 100);
			}
			UnityEngine.GameObject[] bosses = UnityEngine.GameObject.FindGameObjectsWithTag("boss");
			for (i = 0; i < bosses.Length; i++)
			{
				bosses[i].SendMessage("hp_down", 0.1f);
			}
		}
		if (step > 30)
		{
			// Destroy takes effect at the end of the frame, so the energy check below still runs.
			UnityEngine.Object.Destroy(gameObject);
			if (my_gg_s.energy == 0)
			{
				UnityEngine.GameObject.Find("back_controller").SendMessage("set_color", "norm");
			}
		}
	}
	public virtual void pause()
	{
		enabled = false;
	}
	public virtual void play()
	{
		enabled = true;
	}
}
