using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// A factory for PlayGamesClient instances that make sense for the
    /// current platform and configuration.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // The editor gets a DummyClient; every non-editor build gets the Android client, as no
            // other platform is handled here.
            if (Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}
