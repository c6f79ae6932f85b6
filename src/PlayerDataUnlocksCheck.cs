/*
 * Works out which achievements, trophies and game modes the player's current progress earns,
 * reading progress from PlayerDataManager and definitions from GameDataManager. Call runs the
 * achievement checks, then the trophy checks, then the game mode check. Each check appends IDs to
 * one PlayerDataUnlocks that is created in the constructor and returned. Achievement and trophy
 * checks skip anything already unlocked, while the game mode check re-adds every mode whose star
 * requirement is met. Because the result object belongs to the instance, IDs from repeated Call
 * invocations accumulate in the same lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerDataUnlocksCheck : Executors.ICallable<PlayerDataUnlocks>
{
	private PlayerDataManager playerDataManager;
	private PlayerDataUnlocks unlocks;
	/// <summary>
	/// When null, no single level result is evaluated and only the pack-wide and global checks run.
	/// </summary>
	private LevelCompletionData levelCompletionData;

	/// <summary>
	/// Totals taken over the packs returned by GetGlobalAchievementsStatsLevelPacks, used only by
	/// the combined-results achievements.
	/// </summary>
	private struct GlobalLevelpacksStats
	{
		public bool allPacksCompleted;
		public bool allPacksCompletedInAdvancedMode;
		public bool allPacksCompletedInProMode;
		public float totalCompletionTime;
		/// <summary>
		/// The lowest per-level star minimum across all those packs, or 0 when the pack list is
		/// empty.
		/// </summary>
		public int minimalStarsPerLevel;
	}

	public PlayerDataUnlocksCheck(PlayerDataManager playerDataManagerRef, LevelCompletionData completionData = null)
	{
		playerDataManager = playerDataManagerRef;
		unlocks = new PlayerDataUnlocks();
		levelCompletionData = completionData;
	}

	public PlayerDataUnlocks Call ()
	{
		CheckAchievements();
		CheckLevelpackTrophiesUnlocks();
		CheckGameModeUnlocks();
		return unlocks;
	}

	/// <summary>
	/// These wrappers all append to the same object that Call returns.
	/// </summary>
	public void UnlockAchievementWithID(int achievementID)
	{
		unlocks.UnlockAchievementWithID(achievementID);
	}

	public void UnlockTrophyWithID(int trophyID)
	{
		unlocks.UnlockTrophyWithID(trophyID);
	}

	public void UnlockGameModeWithID(int gameModeID)
	{
		unlocks.UnlockGameModeWithID(gameModeID);
	}

	private void CheckAchievements()
	{
		if (levelCompletionData != null)
			CheckLevelResultAchievements(
				levelCompletionData.levelID,
				levelCompletionData.playtime,
				levelCompletionData.cheatUsed,
				levelCompletionData.completedBefore,
				levelCompletionData.resultImproved);

		CheckLevelpacksAchievements();
		CheckLevelpackResultsAchievements();
		CheckAllLevelpacksResultsAchievements();
	}

	/// <summary>
	/// Considers only the level-result achievements that are not already unlocked. Time limits are
	/// compared against the playtime rounded down, so a 30.9 playtime passes a limit of 30.
	/// </summary>
	private void CheckLevelResultAchievements(int levelID, float playtime, bool cheatUsed=false, bool completedBefore=false, bool resultImproved=false)
	{
		List<AchievementData> achievements = GameDataManager.Instance.GetAllLevelResultAchievements();
		// A run that used a cheat earns no level-result achievement at all.
		if (cheatUsed) return;
		int achievementID;
		int levelpackID = GameDataManager.Instance.GetLevelpackIDForLevelWithID(levelID);
		// Achievements can be switched off per pack, and this switch covers every level in that
		// pack.
		if ( ! GameDataManager.Instance.GetLevelPackWithID(levelpackID).AreAchievementsEnabled() )
			return;
		foreach (AchievementData achievement in achievements)
		{
			achievementID = achievement.GetID();
			if (!playerDataManager.IsAchievementUnlockedWithID(achievementID))
			{
				switch(achievementID)
				{
				case AchievementsSettings.FIRST_STEPS_ID: // any completion
					UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.FAST_AND_EASY:
					if (Mathf.Floor(playtime) <= AchievementsSettings.Instance.GetCompletionTimeForFastAndEasy())
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.LIGHTNING:
					if (Mathf.Floor(playtime) <= AchievementsSettings.Instance.GetCompletionTimeForLightning())
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.PLAYED_TWICE:
					if (completedBefore)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.RESULT_IMPROVED:
					if (resultImproved)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.I_AM_A_PRO_BABY:
					// Both conditions are needed: the time limit is met and the current game mode
					// is pro mode.
					if (Mathf.Floor(playtime) <= AchievementsSettings.Instance.GetCompletionTimeForImAProBaby() && playerDataManager.GetCurrentGameModeID() == GameModesSettings.PRO_MODE_ID)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.TWO_SIDED:
					if (GameDataManager.Instance.IsLevelWithIDInFirstHalfOfLevelpackLevles( levelID ) && (playerDataManager.GetCurrentGameModeID() == GameModesSettings.PRO_MODE_ID ))
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.MASTER_OF_LAYERS:
					if (GameDataManager.Instance.IsLevelWithIDInSecondHalfOfLevelpackLevles( levelID ) && (playerDataManager.GetCurrentGameModeID() == GameModesSettings.PRO_MODE_ID ))
						UnlockAchievementWithID(achievementID);
					break;
				}
			}
		}
	}

	/// <summary>
	/// For each locked achievement flagged as a levelpack achievement, counts the levels of its
	/// pack that were completed in any game mode. A pack with no levels satisfies both the
	/// half-pack and the full-pack condition.
	/// </summary>
	private void CheckLevelpacksAchievements()
	{
		List<AchievementData> achievements = GameDataManager.Instance.GetAllLevelpacksAchievements();
		List<int> levelsIDs;
		int numberOfLevels;
		int numberOfCompletedLevels;
		foreach (AchievementData achievement in achievements)
		{
			if (!playerDataManager.IsAchievementUnlockedWithID(achievement.GetID()) && achievement.IsLevelpackAchievement())
			{
				levelsIDs = GameDataManager.Instance.GetLevelsIDsForLevelPackWithID(achievement.GetLevelpackID());
				numberOfLevels = levelsIDs.Count;
				numberOfCompletedLevels = 0;
				foreach (int levelID in levelsIDs)
				{
					if (playerDataManager.IsLevelWithIDCompletedInAnyGameMode(levelID))
						numberOfCompletedLevels++;
				}
				if (achievement.ActivatedForHalfOfLevelpack())
				{
					// With 7 levels the threshold is 3.5, so 4 completed levels are needed; with 8
					// levels, 4 are enough.
					if (numberOfCompletedLevels >= numberOfLevels * 0.5f)
					{
						UnlockAchievementWithID(achievement.GetID());
					}
				}
				else
				{
					if (numberOfCompletedLevels >= numberOfLevels)
						UnlockAchievementWithID(achievement.GetID());
				}
			}
		}
	}
	
	/// <summary>
	/// Unlocks the pack speed achievements from the fastest best total playtime among completed
	/// packs that have achievements enabled. With an empty achievement list, 0 &gt;= 0 and the
	/// method returns at once.
	/// </summary>
	private void CheckLevelpackResultsAchievements()
	{
		List<AchievementData> achievements = GameDataManager.Instance.GetLevelPackResultAchievements();
		int achievementID;
		int total = 0;
		foreach (AchievementData achievement in achievements)
		{
			achievementID = achievement.GetID();
			if (playerDataManager.IsAchievementUnlockedWithID(achievementID))
				total++;
		}
		// Skips the scan over packs once every achievement in this group is already unlocked.
		if (total >= achievements.Count)
			return;

		float minimalRegisteredPlaytime = 999f;
		float playtime;
		List<LevelPackData> levelPacks = GameDataManager.Instance.GetAllLevelPacks(false, true);
		foreach (LevelPackData levelPack in levelPacks)
		{
			if (levelPack.AreAchievementsEnabled() && playerDataManager.IsLevelPackWithIDCompletedInAnyGameMode(levelPack.GetID()))
			{
				playtime = Mathf.Floor(playerDataManager.GetBestTotalPlaytimeForLevelPackWithID(levelPack.GetID()));
				if (playtime > 0 && playtime < minimalRegisteredPlaytime)
					minimalRegisteredPlaytime = playtime;
			}
		}
		// When no pack qualifies, the value becomes 0, and the > 0 checks below then block both
		// achievements.
		if (minimalRegisteredPlaytime == 999f)
			minimalRegisteredPlaytime = 0;
		foreach (AchievementData achievement in achievements)
		{
			achievementID = achievement.GetID();
			if (!playerDataManager.IsAchievementUnlockedWithID(achievementID))
			{
				switch(achievementID)
				{
				case AchievementsSettings.THAT_WAS_FAST:
					// The setting is in minutes and is multiplied by 60 to compare with the
					// playtime, so 5 minutes gives 300 and a best time of 287.6 (floored to 287)
					// qualifies.
					if (minimalRegisteredPlaytime > 0 && minimalRegisteredPlaytime <= AchievementsSettings.Instance.GetMinutesForThatWasFast() * 60)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.HURRICANE:
					if (minimalRegisteredPlaytime > 0 && minimalRegisteredPlaytime <= AchievementsSettings.Instance.GetMinutesForHurricane() * 60)
						UnlockAchievementWithID(achievementID);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Nothing here is unlocked unless every pack in the global stats set is completed in some game
	/// mode.
	/// </summary>
	private void CheckAllLevelpacksResultsAchievements()
	{
		List<AchievementData> achievements = GameDataManager.Instance.GetAllCombinedLevelPackResultAchievements();
		int achievementID;
		GlobalLevelpacksStats stats = GetGlobalStatsForLevelpacks();
		if ( ! stats.allPacksCompleted )
			return;

		foreach (AchievementData achievement in achievements)
		{
			achievementID = achievement.GetID();
			if (!playerDataManager.IsAchievementUnlockedWithID(achievementID))
			{
				switch(achievementID)
				{
				case AchievementsSettings.MASTER_OF_BLUEPRINTS:
					if (stats.allPacksCompleted)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.UNSTOPPABLE_HURRICANE:
					if (stats.totalCompletionTime > 0 && stats.totalCompletionTime <= AchievementsSettings.Instance.GetMinutesForUnstoppableHurricane() * 60)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.ONE_STAR:
					// The star achievements compare against the worst single level across all
					// packs, so one level with 0 stars blocks all three.
					if (stats.minimalStarsPerLevel >= 1)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.TWO_STARS:
					if (stats.minimalStarsPerLevel >= 2)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.THREE_STARS:
					if (stats.minimalStarsPerLevel == 3)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.REVOLUTIONS:
					if (stats.allPacksCompletedInAdvancedMode)
						UnlockAchievementWithID(achievementID);
					break;
				case AchievementsSettings.MR_AWESOMENESS:
					if (stats.allPacksCompletedInProMode)
						UnlockAchievementWithID(achievementID);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Counts completions per game mode, sums the best total playtimes and tracks the smallest
	/// per-level star minimum. For an empty pack list, 0 == 0 makes all three completion flags
	/// true, with total time 0 and stars 0.
	/// </summary>
	private GlobalLevelpacksStats GetGlobalStatsForLevelpacks()
	{
		List<LevelPackData> levelPacks = GameDataManager.Instance.GetGlobalAchievementsStatsLevelPacks();
		int packsCount = levelPacks.Count;
		int completedCount = 0;
		int completedAdvCount = 0;
		int completedProCount = 0;
		float totalPlaytime = 0;
		int minLevelPackStars = 999;
		int levelpackMinStars;
		foreach (LevelPackData levelPack in levelPacks)
		{
			if (playerDataManager.IsLevelPackWithIDCompletedInAnyGameMode(levelPack.GetID()))
				completedCount++;
			if (playerDataManager.IsLevelPackWithIDCompletedInGameMode(levelPack.GetID(), GameModesSettings.ADVANCED_MODE_ID))
				completedAdvCount++;
			if (playerDataManager.IsLevelPackWithIDCompletedInGameMode(levelPack.GetID(), GameModesSettings.PRO_MODE_ID))
				completedProCount++;
			// The sum is floored only at the end, so 100.6 + 200.7 gives 301.
			totalPlaytime+= playerDataManager.GetBestTotalPlaytimeForLevelPackWithID(levelPack.GetID());
			levelpackMinStars = playerDataManager.GetMinimumNumberOfStarsPerLevelForLevelpackWithID(levelPack.GetID());
			if (levelpackMinStars < minLevelPackStars)
				minLevelPackStars = levelpackMinStars;
		}
		return new GlobalLevelpacksStats {
				allPacksCompleted=(completedCount == packsCount),
				allPacksCompletedInAdvancedMode=(completedAdvCount == packsCount),
				allPacksCompletedInProMode=(completedProCount == packsCount),
				totalCompletionTime=Mathf.Floor(totalPlaytime),
				minimalStarsPerLevel=(minLevelPackStars == 999) ? 0 : minLevelPackStars
			};
	}
	
	/// <summary>
	/// A locked pack trophy unlocks when every level of its pack is completed in any game mode.
	/// Both already held and newly earned trophies count toward the all-packs trophy.
	/// </summary>
	private void CheckLevelpackTrophiesUnlocks()
	{
		List<TrophyData> trophies = GameDataManager.Instance.GetAllLevelpacksTrophies();
		List<int> levelsIDs;
		int numberOfLevels;
		int numberOfCompletedLevels;
		int numberOfLevelpacks = trophies.Count;
		int levelpacksCompleted = 0;
		foreach (TrophyData trophy in trophies)
		{
			if (!playerDataManager.IsTrophyUnlockedWithID(trophy.GetID()))
			{
				levelsIDs = GameDataManager.Instance.GetLevelsIDsForLevelPackWithID(trophy.GetLevelpackID());
				numberOfLevels = levelsIDs.Count;
				numberOfCompletedLevels = 0;
				foreach (int levelID in levelsIDs)
				{
					if (playerDataManager.IsLevelWithIDCompletedInAnyGameMode(levelID))
						numberOfCompletedLevels++;
				}
				if (numberOfCompletedLevels == numberOfLevels)
				{
					UnlockTrophyWithID(trophy.GetID());
					levelpacksCompleted++;
				}
			}
			else
				levelpacksCompleted++;
		}
		// No already-unlocked check is made here, so once every pack trophy is held, the all-packs
		// trophy ID is appended on each run. With no pack trophies, 0 >= 0 also appends it.
		if (levelpacksCompleted >= numberOfLevelpacks)
			UnlockTrophyWithID(TrophiesSettings.Instance.GetAllPacksTrophyID());
	}
	
	/// <summary>
	/// Adds every game mode whose required star count is at most the player's best total stars,
	/// whether or not it was unlocked before. A mode that needs 0 stars is always included.
	/// </summary>
	private void CheckGameModeUnlocks()
	{
		int totalStars = playerDataManager.GetBestTotalStarsNumberForAllLevelPacks();
		List<GameModeData> gameModes = GameDataManager.Instance.GetAllGameModes();
		foreach(GameModeData gameMode in gameModes)
		{
			if (totalStars >= gameMode.GetNumberOfStarsRequiredToUnlock())
				UnlockGameModeWithID(gameMode.GetID());
		}
	}
}
