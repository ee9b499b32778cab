// Stand-in for the game's Android activity, the Java side that UnityAndroidKit calls. The store's
// billing is not here: every purchase answers unpaid.
using System;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new GameActivity();
	}

	public class GameActivity : AndroidJavaObject
	{
		string gameName;

		// The object that gets the activity's answers.
		public void setGameName(string name)
		{
			gameName = name;
		}

		// The phone's two-letter language: here the machine's.
		public string getLanguage()
		{
			string lang = Environment.GetEnvironmentVariable("LANG");
			return string.IsNullOrEmpty(lang) ? "en" : lang.Split('_', '.')[0];
		}

		public void PurchaseItem(string identifier)
		{
			Debug.Log("Billing: " + identifier + " not bought, billing unavailable");
			UnitySendMessage(gameName, "IOSIAPCallback", "BILLING_UNAVAILABLE");
		}

		public void RateApp(string appName)
		{
			Debug.Log("Store: opens market://details?id=" + appName);
			UnitySendMessage(gameName + "_gamemanager", "RateAppCallback", "ok");
		}

		static void UnitySendMessage(string objectName, string method, string message)
		{
			GameObject.Find(objectName).SendMessage(method, message);
		}
	}
}
