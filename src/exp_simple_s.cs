/*
 * Creates an explosion sound on start and passes it the volume read from the sound_value
 * preference.
 */
using UnityEngine;

public class exp_simple_s : MonoBehaviour {
	public GameObject exp_sound;

	public virtual void Start ()
	{
		(Instantiate(exp_sound,transform.position,Quaternion.Euler(0,0,0)) as GameObject).SendMessage("set_volume",UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("sound_value")));
	}

	public virtual void Update ()
	{

	}
}
