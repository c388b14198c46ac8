using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Encapsulates ad events.
    internal interface IAdListener
    {
        // Called when an ad request has successfully loaded.
        void FireAdLoaded();

        // Called when an ad request failed to load.
        void FireAdFailedToLoad(string message);

        // Called before an overlay takes control of the screen.
        void FireAdOpened();

        // Called just as the banner is about to exit the screen.
        void FireAdClosing();

        // Called just as the banner has exit the screen.
        void FireAdClosed();

        // Called when the user is about to return to the app after tapping on an ad.
        void FireAdLeftApplication();
    }

    // Provides methods for a banner ad client.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId,
                              AdSize adSize,
                              AdPosition position);

        // Loads a new ad.
        void LoadAd(AdRequest request);

        // Displays the banner on the screen.
        void ShowBannerView();

        // Hides the banner from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }

    // Provides methods for an interstitial ad client.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial.
        void CreateInterstitialAd(string adUnitId);

        // Loads a new ad.
        void LoadAd(AdRequest request);

        // Whether the interstitial has successfully loaded an ad.
        bool IsLoaded();

        // Displays the interstitial on the screen.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
