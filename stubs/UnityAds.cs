// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad network this machine can't reach: each call
// prints one line; readiness and the result of a shown ad are two plain settings that a test or the host may set.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady() => ready;
		public static bool IsReady(string zoneId) => ready;
		public static void Show() => Show(null, null);

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine($"Unity Ads: video shown in zone {zoneId ?? "default"}, {result}");
			options?.resultCallback(result);
		}
	}
}
