// Stand-in for the Prime31 plug-ins' achievements and leaderboards side: Amazon GameCircle
// (GameCircle, GameCircleManager), Google Play Game Services (PlayGameServices, GPGManager) and
// Utils.logObject. Nothing leaves the machine: the sign-in is a local player, unlocks and scores
// are kept in the public lists below and answered through the managers' events.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GameCircle
	{
		public static bool initialized;
		public static readonly Dictionary<string, float> achievementProgress = new Dictionary<string, float>();
		public static readonly List<KeyValuePair<string, long>> submittedScores = new List<KeyValuePair<string, long>>();
		public static readonly List<string> shownOverlays = new List<string>();

		/// <summary>
		/// The four flags are ignored, and serviceReadyEvent fires before init returns; the plug-in
		/// reports readiness later, once Amazon's service has connected.
		/// </summary>
		public static void init(bool showPopups, bool achievements, bool leaderboards, bool whispersync)
		{
			Debug.Log("GameCircle.init");
			initialized = true;
			GameCircleManager.ServiceReady();
		}

		public static void showAchievementsOverlay()
		{
			Debug.Log("GameCircle.showAchievementsOverlay");
			shownOverlays.Add("achievements");
		}

		public static void showLeaderboardsOverlay()
		{
			Debug.Log("GameCircle.showLeaderboardsOverlay");
			shownOverlays.Add("leaderboards");
		}

		public static void submitScore(string leaderboardId, long score)
		{
			Debug.Log("GameCircle.submitScore: " + leaderboardId + " = " + score);
			submittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
		}

		public static void updateAchievementProgress(string achievementId, float progress)
		{
			Debug.Log("GameCircle.updateAchievementProgress: " + achievementId + " = " + progress);
			achievementProgress[achievementId] = progress;
		}
	}

	public static class GameCircleManager
	{
		public static event Action serviceReadyEvent;
		public static event Action<string> serviceNotReadyEvent;

		internal static void ServiceReady() { serviceReadyEvent?.Invoke(); }
	}

	public static class PlayGameServices
	{
		public static bool initialized;
		public static string signedInPlayerId;
		public static string localPlayerId = "local_player";
		public static readonly List<string> unlockedAchievements = new List<string>();
		public static readonly List<KeyValuePair<string, long>> submittedScores = new List<KeyValuePair<string, long>>();
		public static readonly List<string> shownOverlays = new List<string>();

		private const string NotInitialized = "PlayGameServices.init has not been called";

		/// <summary>
		/// All four arguments are ignored here and only the flag is set, whereas the plug-in hands
		/// them to the Play Games SDK.
		/// </summary>
		public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
		{
			Debug.Log("PlayGameServices.init");
			initialized = true;
		}

		/// <summary>
		/// Succeeds at once with no sign-in screen, and the event fires inside this call, whereas
		/// the plug-in's result arrives asynchronously.
		/// </summary>
		public static void authenticate()
		{
			Debug.Log("PlayGameServices.authenticate");
			if (!initialized)
			{
				GPGManager.AuthenticationFailed(NotInitialized);
				return;
			}
			signedInPlayerId = localPlayerId;
			GPGManager.AuthenticationSucceeded(signedInPlayerId);
		}

		public static void showAchievements()
		{
			Debug.Log("PlayGameServices.showAchievements");
			shownOverlays.Add("achievements");
		}

		public static void showLeaderboards()
		{
			Debug.Log("PlayGameServices.showLeaderboards");
			shownOverlays.Add("leaderboards");
		}

		/// <summary>
		/// The result events fire synchronously here; in the plug-in, they come back from the
		/// Android side after the call has returned.
		/// </summary>
		public static void submitScore(string leaderboardId, long score)
		{
			Debug.Log("PlayGameServices.submitScore: " + leaderboardId + " = " + score);
			if (!initialized)
			{
				GPGManager.SubmitScoreFailed(leaderboardId, NotInitialized);
				return;
			}
			submittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
			Dictionary<string, object> report = new Dictionary<string, object>();
			report["leaderboardId"] = leaderboardId;
			report["score"] = score;
			GPGManager.SubmitScoreSucceeded(leaderboardId, report);
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices.unlockAchievement: " + achievementId);
			if (!initialized)
			{
				GPGManager.UnlockAchievementFailed(achievementId, NotInitialized);
				return;
			}
			bool newlyUnlocked = !unlockedAchievements.Contains(achievementId);
			if (newlyUnlocked)
			{
				unlockedAchievements.Add(achievementId);
			}
			GPGManager.UnlockAchievementSucceeded(achievementId, newlyUnlocked);
		}
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action<string, string> unlockAchievementFailedEvent;
		public static event Action<string, bool> unlockAchievementSucceededEvent;
		public static event Action<string, string> submitScoreFailedEvent;
		public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

		internal static void AuthenticationSucceeded(string playerId) { authenticationSucceededEvent?.Invoke(playerId); }
		internal static void AuthenticationFailed(string error) { authenticationFailedEvent?.Invoke(error); }
		internal static void UnlockAchievementFailed(string achievementId, string error) { unlockAchievementFailedEvent?.Invoke(achievementId, error); }
		internal static void UnlockAchievementSucceeded(string achievementId, bool newlyUnlocked) { unlockAchievementSucceededEvent?.Invoke(achievementId, newlyUnlocked); }
		internal static void SubmitScoreFailed(string leaderboardId, string error) { submitScoreFailedEvent?.Invoke(leaderboardId, error); }
		internal static void SubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> report) { submitScoreSucceededEvent?.Invoke(leaderboardId, report); }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			IDictionary dictionary = obj as IDictionary;
			if (dictionary == null)
			{
				Debug.Log(obj);
				return;
			}
			foreach (DictionaryEntry entry in dictionary)
			{
				Debug.Log(entry.Key + ": " + entry.Value);
			}
		}
	}
}
