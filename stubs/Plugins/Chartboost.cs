// Stand-in for the Chartboost ad SDK: no ad network, only its state. A shown ad stays on screen,
// and isImpressionVisible true, until the player closes it (CloseImpression, the host's part).
using System;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation GameOver = new CBLocation("GameOver");
		public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static string onScreen;
		static string cached;

		public static bool isImpressionVisible() => onScreen != null;

		public static void cacheInterstitial(CBLocation location)
		{
			cached = location.ToString();
			Console.WriteLine("[Chartboost] interstitial cached at " + location);
		}

		public static void showInterstitial(CBLocation location) =>
			Show("interstitial" + (cached == location.ToString() ? " (cached)" : ""), location);

		public static void showRewardedVideo(CBLocation location) => Show("rewarded video", location);

		static void Show(string what, CBLocation location)
		{
			onScreen = what + " at " + location;
			Console.WriteLine("[Chartboost] " + onScreen + " shown");
		}

		/// <summary>The player closes the ad on screen.</summary>
		public static void CloseImpression()
		{
			if (onScreen != null) Console.WriteLine("[Chartboost] " + onScreen + " closed");
			onScreen = null;
		}
	}
}
