// Stand-in for the Google Mobile Ads plug-in: no ad network. A banner loads while the host is
// online and fails offline, raising the plug-in's events, and says when it is shown or hidden.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public readonly int width, height;
		AdSize(int width, int height) { this.width = width; this.height = height; }
		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		/// <summary>No ad network reads the request's options: the builder takes them and keeps none.</summary>
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;
		bool loaded, destroyed;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
			Console.WriteLine("[AdMob] banner " + adSize.width + "x" + adSize.height + " created for " + adUnitId + " at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			loaded = Application.internetReachability != NetworkReachability.NotReachable;
			if (loaded) AdLoaded?.Invoke(this, EventArgs.Empty);
			else AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
		}

		public void Show() => Say(loaded ? "shown at " + position : "not loaded, nothing shown");
		public void Hide() => Say("hidden");
		public void Destroy() { Say("destroyed"); destroyed = true; }

		void Say(string what)
		{
			if (!destroyed) Console.WriteLine("[AdMob] banner " + adUnitId + " " + what);
		}
	}
}
