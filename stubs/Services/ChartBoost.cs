// Stand-in for the Prime31 ChartBoost ads plug-in for Android (ChartBoostAndroid and its
// ChartBoostAndroidManager events). No ad is fetched or shown: the calls are recorded and
// answered through the manager's more-apps events.
using System;
using UnityEngine;

public static class ChartBoostAndroid
{
	public static string appId;
	public static bool initialized;
	public static bool started;
	public static bool moreAppsCached;
	public static int moreAppsShown;

	/// <summary>
	/// appSignature and shouldRequestInterstitialsInFirstSession are ignored here, whereas the
	/// plug-in passes them to the Chartboost SDK.
	/// </summary>
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		Debug.Log("ChartBoostAndroid.init: " + appId);
		ChartBoostAndroid.appId = appId;
		initialized = true;
	}

	public static void onStart()
	{
		Debug.Log("ChartBoostAndroid.onStart");
		started = true;
	}

	/// <summary>
	/// In this stub the answer event fires before the call returns; in the plug-in, it arrives
	/// later from the Android side.
	/// </summary>
	public static void cacheMoreApps()
	{
		Debug.Log("ChartBoostAndroid.cacheMoreApps");
		if (!initialized)
		{
			ChartBoostAndroidManager.FailedToLoadMoreApps();
			return;
		}
		moreAppsCached = true;
		ChartBoostAndroidManager.CachedMoreApps();
	}

	public static void showMoreApps()
	{
		Debug.Log("ChartBoostAndroid.showMoreApps");
		if (!initialized)
		{
			ChartBoostAndroidManager.FailedToLoadMoreApps();
			return;
		}
		moreAppsShown++;
		ChartBoostAndroidManager.ShowedMoreApps();
	}
}

public static class ChartBoostAndroidManager
{
	public static event Action didFailToLoadMoreAppsEvent;
	public static event Action<string> didCacheInterstitialEvent;
	public static event Action didCacheMoreAppsEvent;
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action<string> didFinishMoreAppsEvent;
	public static event Action didCloseMoreAppsEvent;
	public static event Action<string> didFailToLoadInterstitialEvent;
	public static event Action<string> didShowInterstitialEvent;
	public static event Action didShowMoreAppsEvent;

	internal static void FailedToLoadMoreApps() { didFailToLoadMoreAppsEvent?.Invoke(); }
	internal static void CachedMoreApps() { didCacheMoreAppsEvent?.Invoke(); }
	internal static void ShowedMoreApps() { didShowMoreAppsEvent?.Invoke(); }
}
