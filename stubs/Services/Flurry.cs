// Stand-in for the Prime31 Flurry analytics plug-in for Android (FlurryAndroid). Nothing is sent:
// the session state and every logged event with its parameters are kept here and logged.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
	public static bool sessionActive;
	public static string sessionApiKey;
	public static readonly List<KeyValuePair<string, Dictionary<string, string>>> loggedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void onStartSession(string apiKey, bool initializeAppCircle, bool enableTestAds)
	{
		Debug.Log("FlurryAndroid.onStartSession: " + apiKey);
		sessionActive = true;
		sessionApiKey = apiKey;
	}

	public static void onEndSession()
	{
		Debug.Log("FlurryAndroid.onEndSession");
		sessionActive = false;
	}

	public static void logEvent(string eventName)
	{
		logEvent(eventName, new Dictionary<string, string>());
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		Debug.Log("FlurryAndroid.logEvent: " + eventName + " (" + parameters.Count + " parameters)");
		loggedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(parameters)));
	}
}
