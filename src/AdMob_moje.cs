using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMob_moje : MonoBehaviour {
	public string idReklamyAndroid = "ID";
	public BannerView bannerView;

	public bool zobrazPoVytvoreni;
	public AdPosition poziceBaneru;

	public void VytvorReklamu() {
		RequestBanner();
		if (zobrazPoVytvoreni) {bannerView.Show(); }
		else {bannerView.Hide(); }
	}

	public void ZobrazReklamu() {
		bannerView.Show();
	}

	public void SchovejReklamu() {
		bannerView.Hide();
	}

	public void ZnicReklamu() {
		bannerView.Destroy();
	}

	private void RequestBanner() {
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = idReklamyAndroid;
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		// Create a 320x50 banner at the chosen position.
		bannerView = new BannerView(adUnitId, AdSize.Banner, poziceBaneru);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		AdRequest request = createAdRequest();

		// Load a banner ad.
		bannerView.LoadAd(request);
	}

	private AdRequest createAdRequest() {
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("023f0bc0e18c1191")
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "000000")
				.Build();
	}

	public void HandleAdLoaded(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args) {
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
}
