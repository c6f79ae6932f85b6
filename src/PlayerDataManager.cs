/*
 * Keeps the player's saved progress and settings in one PlayerData object and routes queries and
 * changes through it. On first access through Instance, the constructor loads the save file or
 * starts empty data, applies saved sound, music and language settings, merges in the current
 * packs, levels, game modes, trophies and achievements, runs an unlock check and subscribes to
 * audio state events. Completing a level records the result, submits leaderboard scores, logs
 * analytics, may raise the rate-me event, queues an unlock check on a single-thread executor and
 * saves. The queued check's result is applied only when UpdateUnlocksChecking is polled, and
 * applying unlocks can raise the unlock events.
 */
using Serialization;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Executors;

public class PlayerDataManager
{
	// Delegates and events ////////////////////////////////////////////////////

	public event PDMEventGameModeUnlocked gameModeUnlocked;
	/// <summary>
	/// Raised only when a trophy goes from locked to unlocked, not on repeat unlock calls.
	/// </summary>
	public event PDMEventTrophyUnlocked trophyUnlocked;
	/// <summary>
	/// Raised only when an achievement goes from locked to unlocked.
	/// </summary>
	public event PDMEventAchievementUnlocked achievementUnlocked;
	/// <summary>
	/// Raised from CompleteLevelWithID once the completed-levels counter reaches the configured
	/// threshold, unless the stored status says the player declined or already rated.
	/// </summary>
	public event PDMEventShowRateMePopup showRateMePopup;

	// Other properties ////////////////////////////////////////////////////////

	private PlayerData data;

	// Self handling code //////////////////////////////////////////////////////

	private Executors.IExecutor executor;
	/// <summary>
	/// Pending unlock check, or null when none is waiting; set by CheckUnlocks and cleared once its
	/// result has been applied. A new submission replaces any earlier future that was not yet
	/// applied.
	/// </summary>
	private Executors.Future<PlayerDataUnlocks> future;
	/// <summary>
	/// Created lazily by the Instance getter.
	/// </summary>
	private static PlayerDataManager instance;

	/// <summary>
	/// The order matters: data must be non-null before UpdatePlayerData and CheckUnlocks
	/// dereference it, and listeners are attached last.
	/// </summary>
	public PlayerDataManager ()
	{
		// If nothing is loaded, a fresh PlayerData is created in the else branch instead.
		PlayerData loadedData = Load ();
		
		if (loadedData != null) {
			data = loadedData;
			
			// Apply the saved sound / music settings
			if (data.GetSoundState ()) {
				// Listeners are only subscribed at the end of the constructor, so any state events
				// these calls raise are not routed back into SetSoundState or SetMusicState.
				BPAudioManager.Instance.EnableSound ();
			} else {
				BPAudioManager.Instance.DisableSound ();
			}
			
			if (data.GetMusicState ()) {
				BPAudioManager.Instance.EnableMusic ();
			} else {
				BPAudioManager.Instance.DisableMusic ();
			}
			
			// If language has changed while saved on device
			if (data.GetLanguageID () != SQLiteHelper.NO_ID) {
				LanguageData languageData = GameDataManager.Instance.GetLanguageWithID (data.GetLanguageID ());
				AnalyticsManager.Instance.Log.Usage.LogLanguageChange (data.GetLanguageID ());

				if (languageData != null) {
					LocalizationManager.Instance.ChangeLanguage (languageData.GetCode ());
				}
			}			
		} else {
			// Create Empty Save File if none exists
			CreateEmptyPlayerData ();
		}
		
		// Updating Player Data by inserting new Levelpacks etc.
		UpdatePlayerData ();
		
		// Check for unlocks
		CheckUnlocks ();
		
		// Create Event Listeners
		CreateEventListeners ();
	}

	/// <summary>
	/// Only writes a log message; no player data is touched.
	/// </summary>
	public void Update ()
	{
		Debug.Log ("Updating player data.");
	}

	private void EraseCurrentPlayerData ()
	{
		data = null;
	}

	private void CreateEmptyPlayerData ()
	{
		data = new PlayerData ();
	}

	private void UpdatePlayerData ()
	{				
		// Creates or refreshes a status entry per item of each content category from the current
		// game data.
		data.Levelpacks.CreateOrUpdateStatusesFromData (GameDataManager.Instance.GetAllLevelPacks (false, true));
		data.Levels.CreateOrUpdateStatusesFromData (GameDataManager.Instance.GetAllLevels (true));
		data.GameModes.CreateOrUpdateStatusesFromData (GameDataManager.Instance.GetAllGameModes(true));
		data.Trophies.CreateOrUpdateStatusesFromData (GameDataManager.Instance.GetAllTrophies(true));
		data.Achievements.CreateOrUpdateStatusesFromData (GameDataManager.Instance.GetAllAchievements (true));
		
		// A paid build unlocks every pack; otherwise only the first two entries of the list are
		// unlocked, so with a single pack only that pack is unlocked.
		if (BuildSettings.Instance.IsPaidApp ()) {
			data.Levelpacks.UnlockAllLevelpacks ();
		} else {
			//first and second levelpacks
			List<LevelPackData> levelPacks = GameDataManager.Instance.GetAllLevelPacks (true, true);
			if (levelPacks.Count > 0) {
				UnlockLevelpackWithID (levelPacks [0].GetID ());
			}
			
			if (levelPacks.Count > 1) {
				UnlockLevelpackWithID (levelPacks [1].GetID ());
			}
		}
		
		// first level
		UnlockLevelsWithData (GameDataManager.Instance.GetFirstLevelInEachLevelPack (true));
	}
	
	// Clear PlayerData
	public void Reset ()
	{
		// The solution count is read before the data is erased and written back afterwards, so
		// purchased solutions survive a reset while all other progress and settings return to
		// defaults.
		AnalyticsManager.Instance.Log.Usage.LogResetProgress ();
		int solutions = data.GetNumberOfSolutions ();
		EraseCurrentPlayerData ();
		CreateEmptyPlayerData ();
		UpdatePlayerData ();
		data.SetNumberOfSolutions (solutions);		
		// Reset does not call Save, so the cleared data reaches disk only at the next save.
		CheckUnlocks ();
	}
	
	// Levels and Levelpacks ///////////////////////////////////////////////////
	
	public void UnlockLevelWithID (int levelID)
	{
		data.Levels.UnlockLevelWithID (levelID);
	}

	public void UnlockLevelsWithData (List<LevelData> levelsData)
	{
		foreach (LevelData levelData in levelsData) {
			data.Levels.UnlockLevelWithID (levelData.GetID ());
		}
	}

	/// <summary>
	/// Does nothing when there is no next level, for example after the last level.
	/// </summary>
	public void UnlockNextLevelForLevelWithID (int levelID)
	{
		LevelData nextLevel = GameDataManager.Instance.GetNextLevelForLevelWithID (levelID, true);
		
		if (nextLevel != null) {
			UnlockLevelWithID (nextLevel.GetID ());
		}
	}
	
	/// <summary>
	/// Returns whether this run improved the stored result for the current game mode.
	/// </summary>
	public bool CompleteLevelWithID (int levelID, float playtime, bool cheatUsed = false)
	{
		// If completed was before the set value will stay true even if completed
		bool completedBefore = data.Levels.IsLevelWithIDCompletedInAnyGameMode (levelID);
		// completedBefore is read first because after this call the level would always count as
		// completed.
		bool resultImproved = data.Levels.CompleteLevelWithID (levelID, playtime, GetCurrentGameModeID (), cheatUsed);
		
		LevelCompletionData levelCompletionData = new LevelCompletionData ();
		levelCompletionData.levelID = levelID;
		levelCompletionData.playtime = playtime;
		levelCompletionData.cheatUsed = cheatUsed;
		levelCompletionData.completedBefore = completedBefore;
		levelCompletionData.resultImproved = resultImproved;
		
		// With no pack found, the leaderboard submissions and the completion analytics below are
		// both skipped.
		int levelpackID = GameDataManager.Instance.GetLevelpackIDForLevelWithID (levelID, true);
		LevelPackData levelPack = null;
		if (levelpackID != SQLiteHelper.NO_ID) {
			levelPack = GameDataManager.Instance.GetLevelPackWithID (levelpackID, true);
		}
		
		// The overall total is submitted only together with a pack that has its own leaderboard.
		if (levelPack != null && levelPack.GetLeaderboardID () != SQLiteHelper.NO_ID) {
			AchievementsManager.Instance.SubmitScore (GetBestTotalScoreForLevelPackWithID (levelPack.GetID ()), levelPack.GetLeaderboardID ());
			AchievementsManager.Instance.SubmitScore (GetBestTotalScoreForAllLevelPacks (), GlobalSettings.Instance.GetTotalLeaderboardsID ());
		}
		
		GameModeData gameMode = GameDataManager.Instance.GetGameModeWithID (GetCurrentGameModeID (), true);
		LevelData level = GameDataManager.Instance.GetLevelDataWithID (levelID, true);
		
		// The logged score adds the time-based score to the score for the whole stars earned.
		if (level != null && levelPack != null && gameMode != null) {
			int gameModeID = GetCurrentGameModeID ();
			int score = GameDataManager.Instance.ConvertTimeToScoreForGameModeWithID (playtime, gameModeID);
			int stars = GameDataManager.Instance.ConvertTimeToWholeStarsForGameModeWithID (playtime, gameModeID);
			int starsScore = GameDataManager.Instance.ConvertStarsToScoreForGameModeWithID (stars, gameModeID);
			AnalyticsManager.Instance.Log.Game.LogLevelCompletion (level.GetOrder (), level.GetImageFilename (), levelPack.GetID (), levelPack.GetTitle (), gameMode.GetTitle (), score + starsScore, stars, playtime, resultImproved);
		}

		// The counter advances on every completion, so once the threshold is reached the popup is
		// reconsidered after each later completion.
		int rateMePopupCounter = data.IterateRateMePopupCompletedLevelsCounter ();
		if (rateMePopupCounter >= GlobalSettings.Instance.GetCompletedLevelsNumbersForRateMePopup ()) {
			switch(data.GetRateMePopupStatus ()) {
			case RateMePopupStatus.DontAskAgainButtonClicked:
				Debug.Log ("Will not show rate popup: don't ask again button was clicked");
				break;
			case RateMePopupStatus.RateButtonClicked:
				Debug.Log ("Will not show rate popup: already rated");
				break;
			// The default label shares the WasNotDisplayed body, so any other status value also
			// shows the popup.
			default:
			case RateMePopupStatus.WasNotDisplayed:
				if (showRateMePopup != null) {
					showRateMePopup.Invoke ();
				}
				break;
			}
		}

		// This check runs asynchronously, so Save below stores data before its unlocks are
		// applied; those unlocks reach disk only at a later save.
		CheckUnlocks (levelCompletionData);		
		Save ();
		
		return resultImproved;
	}
	
	public bool IsLevelWithIDCompletedInGameModeWithID (int levelID, int gameModeID)
	{
		return data.Levels.IsLevelWithIDCompleted (levelID, gameModeID);
	}
	
	public bool IsLevelWithIDCompletedInCurrentGameMode (int levelID)
	{
		return IsLevelWithIDCompletedInGameModeWithID (levelID, GetCurrentGameModeID ());
	}

	public bool IsLevelWithIDCompletedInAnyGameMode (int levelID)
	{
		return data.Levels.IsLevelWithIDCompletedInAnyGameMode (levelID);
	}
	
	public bool IsLevelWithIDUnlocked (int levelID)
	{
		return data.Levels.IsLevelWithIDUnlocked (levelID);
	}

	public bool IsLevelWithIDCompletedWithCheat (int levelID)
	{
		return data.Levels.IsLevelWithIDCompletedWithCheat (levelID);
	}
	
	public int GetBestScoreForLevelWithID (int levelID)
	{
		return data.Levels.GetBestScoreForLevelWithID (levelID);
	}
	
	public int GetBestStarsForLevelWithID (int levelID)
	{
		return data.Levels.GetBestStarsForLevelWithID (levelID);
	}
	
	public float GetBestPlayTimeForLevelWithID (int levelID)
	{
		return data.Levels.GetBestPlaytimeForLevelWithID (levelID);
	}

	public void UnlockLevelpackWithID (int levelpackID)
	{		
		data.Levelpacks.UnlockLevelpackWithID (levelpackID);
	}

	public bool IsLevelPackWithIDUnlocked (int levelpackID)
	{
		return data.Levelpacks.IsLevelpackWithIDUnlocked (levelpackID);
	}

	/// <summary>
	/// Sums the best score of each level in the pack.
	/// </summary>
	public int GetBestTotalScoreForLevelPackWithID (int levelpackID)
	{
		int totalScore = 0;
		List<LevelData> levelsData = GameDataManager.Instance.GetLevelsForLevelPackWithID (levelpackID, true);
		
		foreach (LevelData levelData in levelsData) {
			int bestScoreForLevel = data.Levels.GetBestScoreForLevelWithID (levelData.GetID ());
			totalScore += bestScoreForLevel;
		}
		
		return totalScore;
	}

	public int GetBestTotalStarsNumberForLevelPackWithID (int levelpackID)
	{
		int totalStars = 0;
		List<LevelData> levelsData = GameDataManager.Instance.GetLevelsForLevelPackWithID (levelpackID, true);
		
		foreach (LevelData levelData in levelsData) {
			int starsForLevel = data.Levels.GetBestStarsForLevelWithID (levelData.GetID ());
			totalStars += starsForLevel;
		}
		
		return totalStars;
	}

	public int GetNumberOfLevelsCompletedInLevelPackWithID (int levelpackID)
	{
		int completedLevels = 0;
		List<LevelData> levelsData = GameDataManager.Instance.GetLevelsForLevelPackWithID (levelpackID, true);
		
		foreach (LevelData levelData in levelsData) {
			if (IsLevelWithIDCompletedInAnyGameMode (levelData.GetID ())) {
				completedLevels++;
			}
		}
		
		return completedLevels;
	}

	/// <summary>
	/// Passing NO_ID as the excluded ID leaves every level in the sum.
	/// </summary>
	public float GetBestTotalPlaytimeForLevelPackWithID (int levelpackID)
	{
		return GetBestTotalPlaytimeForLevelPackWithID (levelpackID, SQLiteHelper.NO_ID);
	}

	// Excludes a level from count if necessary (pass levelID of NO_ID to include all)
	public float GetBestTotalPlaytimeForLevelPackWithID (int levelpackID, int expludeLevelWithID)
	{
		float totalPlaytime = 0;
		List<int> levelIDs = GameDataManager.Instance.GetLevelsIDsForLevelPackWithID (levelpackID, true);
		
		foreach (int levelID in levelIDs) {
			if (levelID != expludeLevelWithID) {
				// Example: levels 4, 5, 6 with best times 10, 12, 15 and level 5 excluded give 25.
				totalPlaytime += data.Levels.GetBestPlaytimeForLevelWithID (levelID);
			}
		}
		
		return totalPlaytime;
	}

	public bool IsLevelPackWithIDCompletedInAnyGameMode (int levelpackID)
	{
		List<int> levelIDs = GameDataManager.Instance.GetLevelsIDsForLevelPackWithID (levelpackID, true);
		
		int completedLevelsCounter = 0;
		foreach (int levelID in levelIDs) {
			if (IsLevelWithIDCompletedInAnyGameMode (levelID)) {
				completedLevelsCounter++;
			}
		}
		
		// A pack with no levels counts as completed, since 0 >= 0.
		return completedLevelsCounter >= levelIDs.Count;
	}

	public bool IsLevelPackWithIDCompletedInGameMode (int levelpackID, int gamemodeID)
	{
		List<int> levelIDs = GameDataManager.Instance.GetLevelsIDsForLevelPackWithID (levelpackID, true);
		
		int completedLevelsCounter = 0;
		foreach (int levelID in levelIDs) {
			if (IsLevelWithIDCompletedInGameModeWithID (levelID, gamemodeID)) {
				completedLevelsCounter++;
			}
		}
		
		// Same rule as the any-mode check: an empty pack is reported as completed.
		return completedLevelsCounter >= levelIDs.Count;
	}
	
	public int GetMinimumNumberOfStarsPerLevelForLevelpackWithID (int levelpackID)
	{
		List<int> levelIDs = GameDataManager.Instance.GetLevelsIDsForLevelPackWithID (levelpackID, true);
		
		// 999 is the starting bound, so a pack with no levels returns 999; best stars 3, 1, 2
		// return 1.
		int minNumberOfStars = 999;
		foreach (int levelID in levelIDs) {
			int numberOfStarsForLevelID = GetBestStarsForLevelWithID (levelID);
			if (numberOfStarsForLevelID < minNumberOfStars) {
				minNumberOfStars = numberOfStarsForLevelID;
			}
		}
		
		return minNumberOfStars;
	}

	// Game Modes //////////////////////////////////////////////////////////////

	public void ChangeLanguage (int newLanguageID)
	{
		AnalyticsManager.Instance.Log.Usage.LogLanguageChange (newLanguageID);
		// Only stores the ID; applying the language is done elsewhere, and nothing is saved here.
		data.SetLanguageID (newLanguageID);
	}

	public void SetGameModeID (int newGameModeID)
	{
		AnalyticsManager.Instance.Log.Usage.LogGameModeChange (newGameModeID);
		// Stored without saving; later completions use this mode through GetCurrentGameModeID.
		data.SetGameModeID (newGameModeID);
	}

	public int GetCurrentGameModeID ()
	{
		return data.GetGameModeID ();
	}

	public void UnlockGameModeWithID (int gameModeID)
	{
		// True only when the mode was locked, so the event and the linked achievements fire once
		// per mode.
		bool gameModeWasLocked = data.GameModes.UnlockGameModeWithID (gameModeID);
		
		if (gameModeWasLocked) {
			if (gameModeUnlocked != null) {
				gameModeUnlocked (gameModeID);
			}
			
			// Advanced and pro modes each carry an achievement, which is granted here as part of
			// the mode unlock.
			if (gameModeID == GameModesSettings.ADVANCED_MODE_ID) {
				UnlockAchievementWithID (AchievementsSettings.GETTING_THE_HANG_OF_IT);
			} else if (gameModeID == GameModesSettings.PRO_MODE_ID) {
				UnlockAchievementWithID (AchievementsSettings.GO_PRO);
			}
		}
	}
	
	public bool IsGameModeUnlockedWithID (int gameModeID)
	{
		return data.GameModes.IsGameModeWithIDUnlocked (gameModeID);
	}


	// Trophies ///////////////////////////////////////////////////////////////

	public bool UnlockTrophyWithID (int trophyID)
	{
		// Analytics is logged on every call even for an already unlocked trophy; the event and
		// return value reflect only a first unlock.
		bool trophyWasLocked = data.Trophies.UnlockTrophyWithID (trophyID);
		TrophyData trophyData = GameDataManager.Instance.GetTrophyWithID (trophyID, true);
		if (trophyData != null) {
			AnalyticsManager.Instance.Log.Game.LogTrophyUnlock (trophyData.GetTitle ());
		}
		if (trophyWasLocked && trophyUnlocked != null) {
			trophyUnlocked (trophyID);
		}
		return trophyWasLocked;
	}

	public bool IsTrophyUnlockedWithID (int trophyID)
	{
		return data.Trophies.IsTrophyWithIDUnlocked (trophyID);
	}


	// Achievements ////////////////////////////////////////////////////////////

	public bool UnlockAchievementWithID (int achievementID)
	{
		bool achievementWasLocked = data.Achievements.UnlockAchievementWithID (achievementID);
		
		// Forwarded to AchievementsManager on every call, whether or not the achievement was
		// already unlocked locally.
		AchievementsManager.Instance.UnlockAchievementWithID (achievementID);
		Debug.Log ("Unlocking achievement with id: " + achievementID);
		AchievementData achievementData = GameDataManager.Instance.GetAchievementWithID (achievementID);
		if (achievementData != null) {
			AnalyticsManager.Instance.Log.Game.LogAchievementUnlock (achievementData.GetTitle ());
		}
		
		if (achievementWasLocked && achievementUnlocked != null) {
			achievementUnlocked (achievementID);
		}


		return achievementWasLocked;
	}

	public bool IsAchievementUnlockedWithID (int achievementID)
	{
		return data.Achievements.IsAchievementWithIDUnlocked (achievementID);
	}

	// Options /////////////////////////////////////////////////////////////////

	public void SetSoundState (bool state)
	{
		// Only logs and stores the flag; the audio itself is switched by BPAudioManager, whose
		// state events call this.
		if (state) {
			AnalyticsManager.Instance.Log.Usage.LogSoundEnable ();
		} else {
			AnalyticsManager.Instance.Log.Usage.LogSoundDisable ();
		}
		data.SetSoundState (state);
	}

	public void SetMusicState (bool state)
	{
		if (state) {
			AnalyticsManager.Instance.Log.Usage.LogMusicEnable ();		
		} else {
			AnalyticsManager.Instance.Log.Usage.LogMusicDisable ();
		}
		data.SetMusicState (state);
	}

	public bool GetSoundState ()
	{
		return data.GetSoundState ();
	}

	public bool GetMusicState ()
	{
		return data.GetMusicState ();
	}
	
	// Other ///////////////////////////////////////////////////////////////////

	public int GetBestTotalStarsNumberForAllLevelPacks ()
	{
		int totalStars = 0;
		// Sums best stars over every level returned by GetAllLevels, whichever pack it belongs to.
		List<LevelData> levelsData = GameDataManager.Instance.GetAllLevels (true);
		
		foreach (LevelData levelData in levelsData) {
			int starsForLevel = data.Levels.GetBestStarsForLevelWithID (levelData.GetID ());
			totalStars += starsForLevel;
		}
		
		return totalStars;
	}

	public int GetBestTotalScoreForAllLevelPacks ()
	{
		int totalScore = 0;
		// Uses the same pack list as UpdatePlayerData and totals each pack through the per-pack
		// method.
		List<LevelPackData> levelpacksData = GameDataManager.Instance.GetAllLevelPacks (false, true);

		foreach (LevelPackData levelPackData in levelpacksData) {
			totalScore += GetBestTotalScoreForLevelPackWithID (levelPackData.GetID ());
		}
		
		return totalScore;
	}

	public GUILevelButtonStatsType GetLevelSelectScreenStatsType ()
	{
		return data.GetLevelSelectScreenStatsType ();
	}

	public float GetRotationSpeedModifier ()
	{
		return data.GetRotationSpeedModifier ();
	}
	
	public bool IsProModeTutorialCompleted ()
	{
		return data.IsProModeTutorialCompleted ();
	}
	
	public void MarkProModeTutorialAsCompleted ()
	{
		data.MarkProModeTutorialAsCompleted ();
	}
	
	public int GetAdditionalTopHintDisplayCounter ()
	{
		return data.GetAdditionalTopHintDisplayCounter ();
	}
	
	public void IterateAdditionalTopHintDisplayCounter ()
	{
		data.IterateAdditionalTopHintDisplayCounter ();
	}
	
	public void SetLevelSelectScreenStatsType (GUILevelButtonStatsType newType)
	{
		data.SetLevelSelectScreenStatsType (newType);
	}

	public void SetRotationSpeedModifier (float newModifierValue)
	{
		data.SetRotationSpeedModifier (newModifierValue);
	}

	public void SetRateMePopupStatus (RateMePopupStatus newStatus)
	{
		data.SetRateMePopupStatus (newStatus);
	}


	// Functions ///////////////////////////////////////////////////////////////
	
	// Level / Levelpack / Achievements
	private void CheckUnlocks ()
	{
		// One executor is created on first use and shared by both overloads.
		if (executor == null) {
			executor = new SingleThreadExecutor ();
		}

		// The result is read straight away instead of waiting for UpdateUnlocksChecking; replacing
		// future here means an earlier unapplied completion check is dropped.
		future = executor.Submit<PlayerDataUnlocks> (new PlayerDataUnlocksCheck (this, null));		
		GetUnlocksCheckResult ();
	}

	private void CheckUnlocks (LevelCompletionData completionData)
	{
		if (executor == null) {
			executor = new SingleThreadExecutor ();
		}
		
		// The result is not read here; the caller must poll UpdateUnlocksChecking until the future
		// is done.
		future = executor.Submit<PlayerDataUnlocks> (new PlayerDataUnlocksCheck (this, completionData));		
	}

	public void UpdateUnlocksChecking ()
	{
		// Nothing happens while the check is still running or when none is pending.
		if (future != null && future.IsDone) {
			GetUnlocksCheckResult ();
		}
	}

	private void GetUnlocksCheckResult ()
	{
		if (future != null) {
			// Achievements are applied first, then trophies, then game modes; unlocking advanced
			// or pro mode can grant a further achievement.
			PlayerDataUnlocks unlocks = future.GetResult ();
			
			foreach (int achievementID in unlocks.GetUnlockedAchievements ()) {
				UnlockAchievementWithID (achievementID);
			}
			
			foreach (int trophyID in unlocks.GetUnlockedTrophies ()) {
				UnlockTrophyWithID (trophyID);
			}
			
			foreach (int gameModeID in unlocks.GetUnlockedGameModes ()) {
				UnlockGameModeWithID (gameModeID);
			}
			
			// Cleared so the same result is never applied twice.
			future = null;
		}
	}
	
	// Save & Load
	public void Save ()
	{
		AnalyticsManager.Instance.Log.System.LogSaveGame ();
		// Load builds the same path, so the filename setting must match between saving and
		// loading.
		string saveDataPath = Path.Combine (Application.persistentDataPath, GlobalSettings.Instance.GetPlayerSaveDataFilename ());
		Debug.Log ("Saving player data to: " + saveDataPath);
		UnitySerializer.SerializeToFile (data, saveDataPath);
	}

	public PlayerData Load ()
	{
		AnalyticsManager.Instance.Log.System.LogLoadGame ();
		string saveDataPath = Path.Combine (Application.persistentDataPath, GlobalSettings.Instance.GetPlayerSaveDataFilename ());
		Debug.Log ("Loading player data from: " + saveDataPath);
		// The result may be null, which the constructor handles by creating empty data.
		return UnitySerializer.DeserializeFromFile<PlayerData> (saveDataPath);
	}

	// Solutions
	public bool UseSolution ()
	{
		// The return value is passed through from PlayerData; this call does not save.
		return data.UseSolution ();
	}
	
	public bool CanUseSolution ()
	{
		return data.CanUseSolution ();
	}
	
	public int GetNumberOfSolutionsLeft ()
	{
		return data.GetNumberOfSolutions ();
	}
	
	public void AddSolutions (int numberOfSolutionsToAdd)
	{
		data.AddSolutions (numberOfSolutionsToAdd);
		// Saved at once so added solutions are on disk straight away.
		Save ();
	}
	
	// Event Handling //////////////////////////////////////////////////////////

	private void CreateEventListeners ()
	{
		// Subscribed once from the constructor; RemoveEventListeners detaches the same handlers.
		BPAudioManager.Instance.soundStateUpdate += OnSoundStateUpdate;
		BPAudioManager.Instance.musicStateUpdate += OnMusicStateUpdate;
	}
	
	private void RemoveEventListeners ()
	{
		BPAudioManager.Instance.soundStateUpdate -= OnSoundStateUpdate;
		BPAudioManager.Instance.musicStateUpdate -= OnMusicStateUpdate;
	}
	
	/// <summary>
	/// Keeps the stored flag in step with state changes reported by BPAudioManager.
	/// </summary>
	private void OnSoundStateUpdate (bool state)
	{
		SetSoundState (state);
	}
	
	private void OnMusicStateUpdate (bool state)
	{
		SetMusicState (state);
	}
	
	// Getters & Setters
	public static PlayerDataManager Instance {
		get {
			// First access runs the constructor, which loads the save file, updates the data and
			// checks unlocks.
			if (instance == null) {
				instance = new PlayerDataManager ();
			}
			return instance;
		}
	}
}
