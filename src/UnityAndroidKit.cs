   /*
    * Static bridge from Unity to the current Android activity. Init looks up the activity through
    * UnityPlayer and caches it, then turns on Play Games and starts sign-in. Later calls forward
    * to Java methods on that cached activity, so Init must run before any of them.
    */
   using System;
   using UnityEngine;
   using GooglePlayGames;
   using GooglePlayGames.BasicApi;
   using GooglePlayGames.OurUtils;
public static class UnityAndroidKit
{
    private static AndroidJavaObject activity;
    private static AndroidJavaClass jc;
   static Action<bool> bn;
   

    #region

    public  static void Init()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        
        // getLanguage uses this cached activity with no platform check.
        activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("setGameName",GameManager.gameName);

        
        PlayGamesPlatform.DebugLogEnabled=true;
       //Activate the Google Play Games support
         PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) => {
            // The SignOut cast on failure works because Activate made PlayGamesPlatform the active
            // social platform.
            if (success) 
            {
               Debug.Log("Login Success");
            }
            else
            {
                ((PlayGamesPlatform)Social.Active).SignOut();
               Debug.Log("Login Failed");
            }
        });

    }

    public static string getLanguage()
    {
        return activity.Call<string>("getLanguage");
    }

    public static void PurchaseItem(string identifier)
    {
        // On other platforms the call does nothing, so the activity is never touched there.
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("PurchaseItem",identifier);
        }
    }

    public static void RateApp()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string appName = "com.evrizo.crazyhit";	
            // The hard-coded package identifier is passed to the Java RateApp method.
            activity.Call("RateApp",appName);
        }
    }

    #endregion
}
