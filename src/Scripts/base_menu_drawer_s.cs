/*
 * Draws the menu background and seeds the stored settings. Start writes default music, sound and
 * sensitivity values only where none are stored, sets the ad flags and destroys the banner ad;
 * Update hides the banner on every frame.
 */
using Meelan.Ad;
using UnityScript.Lang;
[System.Serializable]
public class base_menu_drawer_s : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D border_image;
	public UnityEngine.Texture2D airplane_image;
	public base_menu_drawer_s()
	{
	}
	public virtual void Start()
	{
		UnityEngine.PlayerPrefs.SetString("ad", "0");
		// GetString returns an empty string for a missing key, so each default is written only
		// when no value exists yet.
		if (UnityEngine.PlayerPrefs.GetString("music_value") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("music_value", "1");
		}
		if (UnityEngine.PlayerPrefs.GetString("sound_value") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("sound_value", "1");
		}
		if (UnityEngine.PlayerPrefs.GetString("sens_value") == string.Empty)
		{
			UnityEngine.PlayerPrefs.SetString("sens_value", "0.5");
		}
		UnityEngine.PlayerPrefs.SetString("ad_enabled", "yes");
		AdmobAd.Instance().DestroyBannerAd();
	}
	public virtual void Update()
	{
		AdmobAd.Instance().HideBannerAd();
	}
	/// <summary>
	/// A disabled component gets no Update or OnGUI calls, so the background stops drawing until
	/// play is called.
	/// </summary>
	public virtual void pause()
	{
		enabled = false;
	}
	public virtual void play()
	{
		enabled = true;
	}
	public virtual void OnGUI()
	{
		if (UnityEngine.Application.loadedLevelName != "rateme_scene")
		{
			// Lower depth draws on top, so the border at depth 1 covers the airplane at depth 50.
			UnityEngine.GUI.depth = 50;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.8f), airplane_image);
		}
		UnityEngine.GUI.depth = 1;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), border_image);
	}
}
