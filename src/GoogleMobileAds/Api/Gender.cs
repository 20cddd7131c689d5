namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender information to send to server when requesting ads.  Ad servers may use this information
    /// when selecting ads.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Sent when no gender information is given for the request.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
