// Stand-in for the InMobi ad plugin: no ad service here, it logs the banner it would show.
using UnityEngine;

public enum InMobiAdPosition { TopCenter }

public enum InMobiAdSize { PHONE_SMART_BANNER }

public static class InMobiAndroid
{
	public static void initialize(string appId)
	{
		Debug.Log("InMobi: initialize " + appId);
	}

	public static void createBanner(InMobiAdPosition position, string appId, InMobiAdSize size, int refreshSeconds)
	{
		Debug.Log("InMobi: banner " + size + " shown at " + position + ", refreshed every " + refreshSeconds + " s");
	}

	public static void destroyBanner()
	{
		Debug.Log("InMobi: banner removed");
	}
}
