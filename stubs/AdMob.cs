// Stand-in for the AdMob SDK (GoogleMobileAds.Api), an ad network this machine can't reach: each call prints one
// line of what it loads, shows or hides.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner, MediumRectangle }
	public enum AdPosition { Bottom, Center }

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string ad;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { ad = $"AdMob: banner {adSize} at {position}"; }
		public void LoadAd(AdRequest request) => Console.WriteLine(ad + " loads");
		public void Show() => Console.WriteLine(ad + " shown");
		public void Hide() => Console.WriteLine(ad + " hidden");
	}

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("AdMob: interstitial loads"); }
		// One load shows once; a second Show prints nothing.
		public void Show() { if (loaded) Console.WriteLine("AdMob: interstitial shown"); loaded = false; }
	}
}
