// Stands in for the ads service that SC_AdsManager calls. No ad network is reached: fetching
// caches one interstitial, and showing prints that the cached one is shown and uses it up.
using System;

namespace Ads
{
	public static class Interstitial
	{
		static bool b_Cached;

		public static void Fetch ()
		{
			b_Cached = true;
			Console.WriteLine ("Ads: interstitial fetched");
		}

		/// <summary>
		/// Shows nothing when none is cached.
		/// </summary>
		public static void Show ()
		{
			if (!b_Cached) return;
			b_Cached = false;
			Console.WriteLine ("Ads: interstitial shown");
		}
	}
}
