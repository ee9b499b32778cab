/*
 * Forwards the game's iOS calls unchanged to native functions linked into the app. These cover
 * language lookup, local notifications, the ad banner, store rating, leaderboards, purchases and
 * an alert box.
 */
using System.Runtime.InteropServices;

public static class UnityIOSKit
{
    /// <summary>
    /// "__Internal" binds to symbols statically linked into the iOS player, so these calls resolve
    /// only in an iOS build.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _Init(string gameName);
    [DllImport("__Internal")]
    private static extern string _getLocalLanguages();
    [DllImport("__Internal")]
    private static extern void _fireLocalNotify(string text, int days, int hour);
    [DllImport("__Internal")]
    private static extern void _showAdmob();
    [DllImport("__Internal")]
    private static extern void _removeAdmob();
    [DllImport("__Internal")]
    private static extern void _rateGame(string appStoreId);
    [DllImport("__Internal")]
    private static extern void _ShowLeaderboard(string leaderboardId);
    [DllImport("__Internal")]
    private static extern void _ReportScore(string leaderboardId, int score);
    [DllImport("__Internal")]
    private static extern void _PurchaseItem(string identifier);
    [DllImport("__Internal")]
    private static extern void _ShowWarningBox(string title, string message);

    #region

    /// <summary>
    /// Hands the iOS side the name of the object that gets its answers, as UnityAndroidKit.Init
    /// does for the activity.
    /// </summary>
    public static void Init()
    {
        // Reads GameManager.gameName at call time, so that name must already hold its final value.
        _Init(GameManager.gameName);
    }

    public static string getLocalLanguages()
    {
        return _getLocalLanguages();
    }

    /// <summary>
    /// Nothing checks days or hour here; they reach the native side exactly as given.
    /// </summary>
    public static void fireLocalNotify(string text, int days, int hour)
    {
        _fireLocalNotify(text, days, hour);
    }

    public static void showAdmob()
    {
        _showAdmob();
    }

    public static void removeAdmob()
    {
        _removeAdmob();
    }

    public static void rateGame(string appStoreId)
    {
        _rateGame(appStoreId);
    }

    public static void ShowLeaderboard(string leaderboardId)
    {
        _ShowLeaderboard(leaderboardId);
    }

    public static void ReportScore(string leaderboardId, int score)
    {
        _ReportScore(leaderboardId, score);
    }

    public static void PurchaseItem(string identifier)
    {
        _PurchaseItem(identifier);
    }

    public static void ShowWarningBox(string title, string message)
    {
        _ShowWarningBox(title, message);
    }

    #endregion
}
