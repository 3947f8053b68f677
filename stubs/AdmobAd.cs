// Stand-in for the AdMob plugin (Meelan.Ad): an ad service that is not rebuilt here. It shows no
// ad; it only keeps whether a banner would be showing.
namespace Meelan.Ad
{
	public class AdmobAd
	{
		public enum BannerAdType { LargeBanner, SmartBanner }
		public enum AdLayout { BottomCenter, Top }
		static AdmobAd instance = new AdmobAd();
		public bool banner_loaded, banner_shown;
		public static AdmobAd Instance() { return instance; }
		public void LoadBannerAd(BannerAdType type, AdLayout layout) { LoadBannerAd(type, layout, false); }
		public void LoadBannerAd(BannerAdType type, AdLayout layout, bool refresh) { banner_loaded = true; }
		public void RefreshBannerAd() {}
		public void ShowBannerAd() { banner_shown = banner_loaded; }
		public void HideBannerAd() { banner_shown = false; }
		public void DestroyBannerAd() { banner_loaded = banner_shown = false; }
		public void LoadInterstitialAd(bool show) {}
	}
}
