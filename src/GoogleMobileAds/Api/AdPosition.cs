namespace GoogleMobileAds.Api
{
    /// <summary>
    /// BannerView position within screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Screen edge where the banner is placed.
        /// </summary>
        Top,
        Bottom
    };
}
