// Stand-in for the Tap for Tap ad SDK: no ad network, only its state, said on standard output.
using System;

public enum TapForTapVerticalAlignment { AlignTop, AlignCenter, AlignBottom }
public enum TapForTapHorizontalAlignment { AlignLeft, AlignCenter, AlignRight }

public static class TapForTap
{
	static string apiKey;
	static bool interstitialReady;
	static string adView;

	public static void initialize(string key)
	{
		apiKey = key;
		Console.WriteLine("[TapForTap] initialized with key " + key);
	}

	public static void PrepareInterstitial()
	{
		interstitialReady = apiKey != null;
		Console.WriteLine("[TapForTap] interstitial " + (interstitialReady ? "prepared" : "not prepared, not initialized"));
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine("[TapForTap] " + (interstitialReady ? "interstitial shown" : "no interstitial prepared"));
		interstitialReady = false;
	}

	public static void CreateAdView(TapForTapVerticalAlignment vertical, TapForTapHorizontalAlignment horizontal)
	{
		adView = vertical + " " + horizontal;
		Console.WriteLine("[TapForTap] banner shown at " + adView);
	}

	public static void RemoveAdView()
	{
		if (adView != null) Console.WriteLine("[TapForTap] banner at " + adView + " removed");
		adView = null;
	}
}
