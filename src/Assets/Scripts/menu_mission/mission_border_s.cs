/*
 * Draws a full-screen border at GUI depth 1; when the stored "ad" flag is "0" it loads a large
 * bottom banner on start and hides it every frame.
 */
using Meelan.Ad;
using UnityEngine;

[System.Serializable]
public class mission_border_s : MonoBehaviour {
	public Texture2D border;
	
	void Start ()
	{
		
		if (PlayerPrefs.GetString("ad") == "0") {
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.LargeBanner, AdmobAd.AdLayout.BottomCenter, true);
			
			AdmobAd.Instance().RefreshBannerAd();
		}
	}
	
	void Update ()
	{
		if (PlayerPrefs.GetString("ad") == "0") {
			AdmobAd.Instance().HideBannerAd();
		}
	}
	
	/// <summary>
	/// pause and play toggle enabled, which stops or resumes both Update and OnGUI.
	/// </summary>
	public void pause ()
	{
		enabled = false;
	}
	public void play ()
	{
		enabled = true;
	}
	
	void OnGUI ()
	{
		GUI.depth = 1;
		
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), border);
	}
}
