// Stand-in for the Heyzap SDK, an ad network this machine can't reach: each call prints one line.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) => Console.WriteLine("Heyzap: started");
	}

	public static class HZInterstitialAd
	{
		public static void Show() => Console.WriteLine("Heyzap: interstitial shown");
	}
}
