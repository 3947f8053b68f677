/*
 * Keeps one background music object across scene loads, with its volume taken from the saved
 * music_value, which defaults to "1".
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu_music_s : MonoBehaviour
{
	public virtual void Start()
	{
		if (PlayerPrefs.GetString("music_value") == string.Empty)
		{
			PlayerPrefs.SetString("music_value", "1");
		}
		audio.volume = UnityBuiltins.parseFloat(PlayerPrefs.GetString("music_value"));
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// Length counts every object with the tag, so an object starting while another tagged one
		// exists destroys itself.
		if (GameObject.FindGameObjectsWithTag("music_controller").Length > 1)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void Update()
	{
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
