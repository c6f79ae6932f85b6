/*
 * Routes achievement unlocks, leaderboard score submissions and the opening of achievement and
 * leaderboard views to the service chosen in the api field: Amazon GameCircle, Google Play Game
 * Services, GameCenter for Mac (which here only logs), or a generic in-game fallback. Callers pick
 * the service with SetAPI and then call InitAPI once. InitAPI subscribes to that service's
 * callbacks and sets the initialized flag, which UnlockAchievementWithID and SubmitScore check
 * before doing anything. Game-side integer IDs are looked up through GameDataManager and mapped to
 * each platform's own ID. Login state is set only by the Google Play authentication callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class AchievementsManager {
		
	/// <summary>
	/// Defaults to Generic in the constructor and is read by every switch below. Changing it after
	/// InitAPI redirects later calls without running that service's setup.
	/// </summary>
	private AchievementsAPI	api;
	/// <summary>
	/// Keeps InitAPI from running twice and gates UnlockAchievementWithID and SubmitScore; the two
	/// open-list methods do not check it.
	/// </summary>
	private bool			initialized;
	/// <summary>
	/// Set true only in authenticationSucceededEvent. While it is true, LoginUser skips
	/// authentication.
	/// </summary>
	private bool			userLoggedIn;
	
	/// <summary>
	/// Starts true. InitAPI sets it false for GameCircle and Google Play, and true for the generic
	/// service.
	/// </summary>
	private bool			useNativeAchievementPopup = true;
	
	/// <summary>
	/// Created lazily by the Instance getter.
	/// </summary>
	private static AchievementsManager 	instance = null;
	
	public AchievementsManager() {
		api	= AchievementsAPI.Generic;
	}
	
	/// <summary>
	/// Runs only once: a second call returns at once even if SetAPI has since changed the service,
	/// so SetAPI must be called first.
	/// </summary>
	public void InitAPI() {

		if( initialized )
			return;
		
		BuildSettings.Instance.Initialize();
		
		switch( api ) {
			
			// Amazon GameCircle
			
			case AchievementsAPI.AmazonGameCircle:
				if( LogSettings.achievementsLogEnabled )
					Debug.Log("Initializing Amazon GameCircle API.");
					
				GameCircleManager.serviceReadyEvent		+= GameCircleInit;
				GameCircleManager.serviceNotReadyEvent	+= GameCircleInitFailed;
				
				GameCircle.init(false, true, true, false);

				useNativeAchievementPopup = false;	
				
				// Set right away rather than waiting for serviceReadyEvent. GameCircleInit only
				// sets it again, and a not-ready result is just logged.
				initialized							= true;
			break;
			
			
			
			// Apple GameCenter for Mac

			case AchievementsAPI.AppleGameCenterMac:
				if( LogSettings.achievementsLogEnabled )
					Debug.Log("Initializing Apple GameCenter API.");
			break;
			
			
			
			// Google Play Game Servces

			case AchievementsAPI.GooglePlayGameServicesAndroid:		
				if( LogSettings.achievementsLogEnabled )
					Debug.Log("Initializing Google Play Game Servces API.");
				
				// Every one of these handlers only logs, except authenticationSucceededEvent,
				// which is what marks the user as logged in.
				GPGManager.authenticationSucceededEvent 	+= authenticationSucceededEvent;
			    GPGManager.authenticationFailedEvent 		+= authenticationFailedEvent;
				GPGManager.unlockAchievementFailedEvent 	+= unlockAchievementFailedEvent;
				GPGManager.unlockAchievementSucceededEvent 	+= unlockAchievementSucceededEvent;
				GPGManager.submitScoreFailedEvent 			+= submitScoreFailedEvent;
				GPGManager.submitScoreSucceededEvent 		+= submitScoreSucceededEvent;

				// Cleared here so the user counts as logged out until authentication succeeds.
				userLoggedIn								= false;
				useNativeAchievementPopup 					= false;
				
				PlayGameServices.init( string.Empty, false, true, true );
				initialized									= true;
			break;
				
			// Generic and any other value need no setup and count as ready at once.
			default:
				if( LogSettings.achievementsLogEnabled )			
					Debug.Log("Initializing generic achivements API.");
				useNativeAchievementPopup 	= true;
				initialized					= true;
			break;
		}
	}
	
	public void SetAPI( AchievementsAPI apiType ) {
		api	= apiType;
	}
	
	/// <summary>
	/// Only Google Play sends an authentication request. Its result arrives later through the
	/// callbacks, so userLoggedIn is not yet true when this returns. GameCircle and the other
	/// services do nothing here.
	/// </summary>
	public void LoginUser() {
		
		if( !userLoggedIn ) {
			switch( api ) {
				
				case AchievementsAPI.AmazonGameCircle:
				break;
				
				case AchievementsAPI.GooglePlayGameServicesAndroid:
					PlayGameServices.authenticate();
				break;
			}
		}
	}
	
	public bool IsUserLoggedIn() {
		return userLoggedIn;
	}
	
	/// <summary>
	/// If the API is not initialized, this only logs. An ID that GameDataManager cannot find (a
	/// null result) is skipped silently, with no log.
	/// </summary>
	public void UnlockAchievementWithID( int achievementID ) {
		
		if( !initialized ) {
			Debug.Log("Achievements API is not initialized.");
			return;
		}
		
		AchievementData achievement = GameDataManager.Instance.GetAchievementWithID( achievementID );
		
		if( achievement != null ) {
			switch( api ) {
				
				// Amazon GameCircle
				
				case AchievementsAPI.AmazonGameCircle:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Unlock achivement with id: " + achievement.GetAmazonGameCircleID() + " using Amazon GameCircle API.");
					
					// Reports a progress of 100 for the achievement instead of making a separate
					// unlock call.
					GameCircle.updateAchievementProgress(achievement.GetAmazonGameCircleID(), 100f);
				break;
				
				
				
				// Apple GameCenter for Mac
				
				case AchievementsAPI.AppleGameCenterMac:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Unlock achivement with id: " + achievement.GetGameCenterIDforMac() + " using Apple GameCenter for Mac API.");
				break;
				
				
				
				// Google Play Game Servces

				case AchievementsAPI.GooglePlayGameServicesAndroid:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Unlock achivement with id: " + achievement.GetGooglePlayGameServiceID() + " using Google Play Game Servces API.");
					
					PlayGameServices.unlockAchievement( achievement.GetGooglePlayGameServiceID(), true );
				break;
				
				
				// Generic unlocks only log, and they use the game's own ID because there is no
				// platform ID.
				default:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Unlock achivement with id: " + achievementID + " using generic API.");
				break;
			}
		}
	}
	
	/// <summary>
	/// Calls LoginUser first, but the Google Play list is requested straight after, without waiting
	/// for the authentication result. The generic service opens the game's own achievements scene.
	/// </summary>
	public void OpenAchievementsList() {
		
		LoginUser();
		
		switch( api ) {

			case AchievementsAPI.AmazonGameCircle:
				GameCircle.showAchievementsOverlay();
			break;
			
			
			
			// Apple GameCenter for Mac

			case AchievementsAPI.AppleGameCenterMac:
			break;
			
			
			
			// Google Play Game Servces
	
			case AchievementsAPI.GooglePlayGameServicesAndroid:
				PlayGameServices.showAchievements();
			break;
			
			default:
				ScenesManager.Instance.ShowAchievementsScene();
			break;
		}
	}
	
	
	/// <summary>
	/// Follows the same path as UnlockAchievementWithID: an initialization check, a lookup of
	/// leaderboardID through GameDataManager, a silent skip when nothing is found, then a call for
	/// the chosen service. Mac and generic only log.
	/// </summary>
	public void SubmitScore( int score, int leaderboardID ) {
		
		if( !initialized ) {
			Debug.Log("Achievements API is not initialized.");
			return;
		}
		
		LeaderboardData leaderboard = GameDataManager.Instance.GetLeaderboardWithID( leaderboardID );
		
		if( leaderboard != null ) {
			switch( api ) {
				
				// Amazon GameCircle
				
				case AchievementsAPI.AmazonGameCircle:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Submitting score (" + score + ") for leaderobard with id: " + leaderboard.GetAmazonGameCircleID() + " using Amazon GameCircle API.");
					
					GameCircle.submitScore(leaderboard.GetAmazonGameCircleID(), score);
				break;
				
				
				
				// Apple GameCenter for Mac
				
				case AchievementsAPI.AppleGameCenterMac:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Submitting score (" + score + ") for leaderobard with id: " + leaderboard.GetGameCenterIDforMac() + " using Apple GameCenter for Mac API.");
				break;
				
				
				
				// Google Play Game Servces

				case AchievementsAPI.GooglePlayGameServicesAndroid:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Submitting score (" + score + ") for leaderobard with id: " + leaderboard.GetGooglePlayGameServiceID() + " using Google Play Game Servces API.");
					
					PlayGameServices.submitScore( leaderboard.GetGooglePlayGameServiceID(), score );
				break;

				
				default:
					if( LogSettings.achievementsLogEnabled )
						Debug.Log("Submitting score (" + score + ") for leaderobard with id: " + leaderboardID + " using generic API.");
				break;
			}
		}
	}
	
	/// <summary>
	/// Works like OpenAchievementsList, except that the generic service has no leaderboard view and
	/// logs this whatever LogSettings says.
	/// </summary>
	public void OpenLeaderboardsList() {
		
		LoginUser();

		
		switch( api ) {

			case AchievementsAPI.AmazonGameCircle:
				GameCircle.showLeaderboardsOverlay();
			break;
			
			
			
			// Apple GameCenter for Mac

			case AchievementsAPI.AppleGameCenterMac:
			break;
			
			
			
			// Google Play Game Servces

			case AchievementsAPI.GooglePlayGameServicesAndroid:
				PlayGameServices.showLeaderboards();
			break;
			
			default:
				Debug.Log("No leaderboards view set up for generic API.");
			break;
		}
	}
	
	
	// Amazon GameCircle
	
	private void GameCircleInit() {
		// Runs on serviceReadyEvent. InitAPI has already set the flag, so this only keeps it true.
		initialized = true;
	}
	
	private void GameCircleInitFailed( string reason ) {
		Debug.Log("Amazon GameCircle initalization failed. Reason: " + reason);
	}

	
	// Google Play Game Servces
	
	private void authenticationSucceededEvent( string param ) {
		// Only InitAPI sets it back to false.
		userLoggedIn	= true;
		Debug.Log( "authenticationSucceededEvent: " + param );
	}

	private void authenticationFailedEvent( string error ) {
		Debug.Log( "authenticationFailedEvent: " + error );
	}

	private void unlockAchievementFailedEvent( string achievementId, string error ) {
		Debug.Log( "unlockAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error  );
	}

	private void unlockAchievementSucceededEvent( string achievementId, bool newlyUnlocked ) {
		Debug.Log( "unlockAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked  );
	}

	private void submitScoreFailedEvent( string leaderboardId, string error ) {
		Debug.Log( "submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error );
	}

	private void submitScoreSucceededEvent( string leaderboardId, Dictionary<string, object> scoreReport ) {
		Debug.Log( "submitScoreSucceededEvent" );
		Utils.logObject( scoreReport );
	}
	
	/// <summary>
	/// Before InitAPI this returns the starting value, true.
	/// </summary>
	public bool UseNativeAchievementsPopup() {		
		return useNativeAchievementPopup;
	}
	
	/// <summary>
	/// Created on first access and reused after that.
	/// </summary>
	public static AchievementsManager Instance {
		get	{
			
			if( instance == null ) {
				instance = new AchievementsManager();
			}

			return instance;
		}
	}
}
