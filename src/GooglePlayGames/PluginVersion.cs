namespace GooglePlayGames
{
    /// <summary>
    /// Used to retrieve the plugin's version string.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version int. *****DO NOT UPDATE THIS ******
        /// </summary>
        /// <returns>The version int.</returns>
        public const int VersionInt = 2306;

        /// <summary>
        /// The version string.
        /// </summary>
        /// <returns>The version string/</returns>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum GMS core version we need (as the version code).
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
