namespace GooglePlayGames
{
    using UnityEngine;
    using System.Linq;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Factory for getting the right implementation of IPlayGamesClient, depending
    /// on the platform where the app is running.
    /// </summary>
    /// <remarks>This class is internal on purpose. App developers should never
    /// care about how the platform layer is actually implemented, and never
    /// call this class directly. By keeping this class internal, we prevent
    /// that from happening. Initialization code within the game should
    /// use the PlayGamesPlatform class instead to get and configure
    /// its access to the platform.
    /// </remarks>
    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Gets the platform-specific implementation of the PlayGamesClient.
        /// You should always get a new PlayGamesClient when initializing the
        /// platform at the start of the game instead of reusing a PlayGamesClient.
        /// </summary>
        /// <remarks>This method is internal (not private) so that we can have
        /// a dummy implementation to be used on platforms that don't support
        /// PlayGamesClient </remarks>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // Inside the editor no native Play Games layer exists, so a DummyClient is returned.
            if (Application.isEditor) {
                return new DummyClient();
            }
            // Outside the editor this always returns a new AndroidClient, whatever the platform.
            // Callers should take a fresh client at each initialization rather than reuse one.
            return new GooglePlayGames.Android.AndroidClient();
        }

    }
}
