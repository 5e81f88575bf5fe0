namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Defines what a Google Mobile Ads interstitial, each of source code and mediation adapter,
    // should implement in order to be called on by the Unity Mobile Ads plugin.
    internal interface IGoogleMobileAdsInterstitialClient
    {

        // Initializes an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads the interstitial ad.
        void LoadAd(AdRequest request);

        // Checks if the interstitial ad is loaded.
        bool IsLoaded();

        // Displays the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
