namespace GooglePlayGames
{
    /// <summary>
    /// Holds version information for this plugin
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Being const, these values are copied into calling assemblies when they compile.
        /// </summary>
        public const int VersionInt = 2306;

        public const string VersionString = "0.9.02";

        public const long MinGmsCoreVersionCode = 4452000;
    }
}
