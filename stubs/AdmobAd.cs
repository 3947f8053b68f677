// Stand-in for the AdMob plugin (Meelan.Ad): an ad service that is not rebuilt here. It shows no ad.
namespace Meelan.Ad
{
	public class AdmobAd
	{
		public enum BannerAdType { LargeBanner, SmartBanner }
		public enum AdLayout { BottomCenter, Top }

		static AdmobAd instance = new AdmobAd();
		public static AdmobAd Instance() { return instance; }
		public void LoadBannerAd(BannerAdType type, AdLayout layout) {}
		public void LoadBannerAd(BannerAdType type, AdLayout layout, bool refresh) {}
		public void RefreshBannerAd() {}
		public void ShowBannerAd() {}
		public void HideBannerAd() {}
		public void DestroyBannerAd() {}
		public void LoadInterstitialAd(bool show) {}
	}
}
