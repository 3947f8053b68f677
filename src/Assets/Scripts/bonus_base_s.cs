/*
 * Acts as a one-shot drop spawner: Start may create one bonus prefab at this object's position and
 * rotation, then destroys this object in the same call. A drop is skipped while any object tagged
 * "bonus" exists or gg_s.dead is nonzero. index picks the table: 0 rolls among health, attack and
 * money; 1 among laser, fire and kamikaze; 2 between plane and rocket. Each roll compares
 * Random.value against fixed thresholds.
 */
using UnityEngine;

[System.Serializable]
public class bonus_base_s : MonoBehaviour
{
    /// <summary>
    /// Selects the drop table; values other than 0, 1 or 2 spawn nothing.
    /// </summary>
    public int index = 0;
    public GameObject bonus_fire;
    public GameObject bonus_laser;
    public GameObject bonus_hp;
    public GameObject bonus_plane;
    public GameObject bonus_rocket;
    public GameObject bonus_kamikaze;
    public GameObject bonus_attack;
    public GameObject bonus_money;
    private gg_s gg_s;
    private int random_i;
    private float random_f;
    public virtual void Start()
    {
        gg_s = (GameObject.Find("gg").GetComponent("gg_s")) as gg_s;
        if (((GameObject.FindGameObjectsWithTag("bonus")).Length == 0 && gg_s.dead == 0))
        {
            if (index == 0)
            {
                // Index 0: with probability 0.7 a second roll picks the prefab, otherwise money
                // drops directly.
                if (Random.value <= 0.7f)
                {
                    // With life_level 0, rolls below 0.8 give health and rolls above 0.8 give
                    // attack, roughly 80/20.
                    if (gg_s.life_level == 0)
                    {
                        random_f = Random.value;
                        if (random_f < 0.8f)
                        {
                            Object.Instantiate(bonus_hp, this.transform.position, this.transform.rotation);
                        }
                        if (random_f > 0.8f && random_f < 1)
                        {
                            Object.Instantiate(bonus_attack, this.transform.position, this.transform.rotation);
                        }
                    }
                    else
                    {
                        // Here rolls between 0.6 and 0.7 give attack, rolls above 0.7 give money,
                        // and rolls below 0.6 give nothing. For example, 0.65 yields attack and
                        // 0.3 yields no drop.
                        random_f = Random.value;
                        if (random_f > 0.6f && random_f < 0.7f)
                        {
                            Object.Instantiate(bonus_attack, this.transform.position, this.transform.rotation);
                        }
                        if (random_f > 0.7f && random_f < 1)
                        {
                            Object.Instantiate(bonus_money, this.transform.position, this.transform.rotation);
                        }
                    }
                }
                else
                {
                    Object.Instantiate(bonus_money, this.transform.position, this.transform.rotation);
                }
            }
            if (index == 1)
            {
                // Index 1 splits roughly 40/40/20 among laser, fire and kamikaze; for example,
                // 0.55 yields fire.
                random_f = Random.value;
                if (random_f < 0.4f)
                {
                    Object.Instantiate(bonus_laser, this.transform.position, this.transform.rotation);
                }
                if (random_f > 0.4f && random_f < 0.8f)
                {
                    Object.Instantiate(bonus_fire, this.transform.position, this.transform.rotation);
                }
                if (random_f > 0.8f)
                {
                    Object.Instantiate(bonus_kamikaze, this.transform.position, this.transform.rotation);
                }
            }
            if (index == 2)
            {
                // Index 2 splits roughly evenly between plane and rocket.
                random_f = Random.value;
                if (random_f < 0.5f)
                {
                    Object.Instantiate(bonus_plane, this.transform.position, this.transform.rotation);
                }
                if (random_f > 0.5f)
                {
                    Object.Instantiate(bonus_rocket, this.transform.position, this.transform.rotation);
                }
            }
        }
        // Runs whether or not anything spawned, so this object never outlives its Start.
        Object.Destroy(this.gameObject);
    }

    public virtual void Update()
    {
    }

    public virtual void pause()
    {
        this.enabled = false;
    }

    public virtual void play()
    {
        this.enabled = true;
    }

    public virtual void Main()
    {
    }
}
