using GoogleMobileAds.Api;



namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the common Google Mobile Ads interstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Create an interstitial in preparation for loading an ad into it.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Begin loading an ad into the interstitial.  Calls to LoadAd should not overlap: wait until
        /// either OnAdLoaded or OnAdFailedToLoad before calling LoadAd again.
        /// </summary>
        /// <param name="request">The ad request to use.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns true if an ad is done loading and the interstitial is ready to show.
        /// </summary>
        /// <returns>True if an ad is done loading and the interstitial is ready to show.</returns>
        bool IsLoaded();

        /// <summary>
        /// Display the interstitial ad on top of the application.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Free resources allocated by the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
