// Stand-in for the TalkingData analytics plugin: it logs each call.
using UnityEngine;

/// <summary>
/// Nothing is recorded or sent: each method returns after one Debug.Log line.
/// </summary>
public static class TalkingDataPlugin
{
	public static void SessionStarted(string appId, string channel)
	{
		Debug.Log("TalkingData: session started for " + appId + " on " + channel);
	}

	public static void SessionStoped()
	{
		Debug.Log("TalkingData: session stopped");
	}

	public static void TrackEvent(string eventId)
	{
		Debug.Log("TalkingData: event " + eventId);
	}

	public static void TrackEventWithLabel(string eventId, string label)
	{
		Debug.Log("TalkingData: event " + eventId + " (" + label + ")");
	}
}
