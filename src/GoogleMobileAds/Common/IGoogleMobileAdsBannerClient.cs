using GoogleMobileAds.Api;



namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the common Google Mobile Ads BannerView.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Create a BannerView to either display or preload ads, depending on its configuration.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID.</param>
        /// <param name="adSize">The AdSize.</param>
        /// <param name="position">The AdPosition on the screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Load an ad into the BannerView.  Calls to LoadAd should not overlap: wait until
        /// either OnAdLoaded or OnAdFailedToLoad before calling LoadAd again.
        /// </summary>
        /// <param name="request">The ad request to use.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Place the BannerView on screen and display it.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hide the BannerView from the screen.  Does not free resources; call DestroyBanner when
        /// you are completely done with the BannerView.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Free resources allocated by the BannerView.
        /// </summary>
        void DestroyBannerView();
    }
}
