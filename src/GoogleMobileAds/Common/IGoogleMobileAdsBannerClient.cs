namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Defines what a Google Mobile Ads banner, each of source code and mediation adapter,
    // should implement in order to be called on by the Unity Mobile Ads plugin.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a Banner View.
        void CreateBannerView(string adUnitId,
                              AdSize adSize, AdPosition position);

        // Loads the ad.
        void LoadAd(AdRequest request);

        // Displays the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
