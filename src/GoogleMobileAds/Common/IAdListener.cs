namespace GoogleMobileAds.Common
{

    /// <summary>
    /// Redirects console-dispatched events to the standard .NET ad-related events.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// One method per ad lifecycle event; each raises the matching .NET event.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
