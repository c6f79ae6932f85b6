// Service stand-ins (API contract; behaviour to be filled in).
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class GameCircle
	{
		public static void init(bool showPopups, bool achievements, bool leaderboards, bool whispersync) { }
		public static void showAchievementsOverlay() { }
		public static void showLeaderboardsOverlay() { }
		public static void submitScore(string leaderboardId, long score) { }
		public static void updateAchievementProgress(string achievementId, float progress) { }
	}

	public static class GameCircleManager
	{
		public static event Action serviceReadyEvent;
		public static event Action<string> serviceNotReadyEvent;
	}

	public static class PlayGameServices
	{
		public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }
		public static void authenticate() { }
		public static void showAchievements() { }
		public static void showLeaderboards() { }
		public static void submitScore(string leaderboardId, long score) { }
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { }
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action<string, string> unlockAchievementFailedEvent;
		public static event Action<string, bool> unlockAchievementSucceededEvent;
		public static event Action<string, string> submitScoreFailedEvent;
		public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	}

	public static class Utils
	{
		public static void logObject(object obj) { }
	}
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeAppCircle, bool enableTestAds) { }
	public static void onEndSession() { }
	public static void logEvent(string eventName) { }
	public static void logEvent(string eventName, Dictionary<string, string> parameters) { }
}

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { }
	public static void onStart() { }
	public static void cacheMoreApps() { }
	public static void showMoreApps() { }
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
}

public static class EtceteraAndroid
{
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) { }
}

public static class DisplayMetricsAndroid
{
	public static int WidthPixels { get { return 0; } }
	public static int HeightPixels { get { return 0; } }
}

namespace PlayHaven
{
	public class PlayHavenManager
	{
		public static PlayHavenManager instance = new PlayHavenManager();
		public void OpenNotification() { }
		public void ContentRequest(string placement, bool showsOverlayImmediately) { }
	}
}
