/*
 * Per-player level statuses with unlocks, completion records and best-result queries, each found
 * by level ID. Unlocking creates a missing status but completing does not, so a level must be
 * seeded or unlocked before its completions are recorded. Queries on unknown IDs return false or
 * 0.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataLevels : PlayerDataGeneric<LevelStatusData, LevelData>
{
	public PlayerDataLevels() : base()
	{
	}
	
	/// <summary>
	/// A missing status is created and then unlocked, so this works for levels not yet seeded.
	/// </summary>
	public void UnlockLevelWithID(int levelID)
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			statusData.Unlock();
		}
		else
		{
			statusData = this.CreateStatusForDataWithID(levelID);
			statusData.Unlock();
		}
	}
	
	/// <summary>
	/// Returns whether the time improved in that mode; an unknown level logs a warning and returns
	/// false without creating a status.
	/// </summary>
	public bool CompleteLevelWithID(int levelID, float playtime, int gameModeID, bool cheatUsed = false)
	{
		bool completionImproved = false;
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			completionImproved = statusData.Complete(playtime, gameModeID, cheatUsed);
		}
		else
		{
			Debug.LogWarning(string.Format("Tried to add completion info for level, but level with id \"{0}\" does not exist.", levelID));
		}

		return completionImproved;
	}
	
	public bool IsLevelWithIDUnlocked(int levelID)
	{	
		return this.IsStatusWithIDUnlocked(levelID);
	}
	
	public bool IsLevelWithIDCompleted(int levelID, int gameModeID) 
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			return statusData.IsLevelCompletedInGameModeWithID(gameModeID);
		}
		
		return false;
	}
	
	public bool IsLevelWithIDCompletedInAnyGameMode(int levelID)
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			return statusData.IsLevelCompletedInAnyGameMode();
		}
		
		return false;
	}
	
	/// <summary>
	/// Reflects the cheat flag from the level's latest completion in any mode.
	/// </summary>
	public bool IsLevelWithIDCompletedWithCheat(int levelID)
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			return statusData.IsCheatUsed();
		}
		
		return false;
	}
	
	public int GetBestScoreForLevelWithID(int levelID)
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			return statusData.GetBestScore();
		}
		
		return 0;
	}
	
	public int GetBestStarsForLevelWithID(int levelID)
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			return statusData.GetBestStarsNumber();
		}
		
		return 0;
	}
	
	/// <summary>
	/// 0 stands both for a level with no recorded time and for an unknown level.
	/// </summary>
	public float GetBestPlaytimeForLevelWithID(int levelID)
	{
		LevelStatusData statusData = this.GetStatusForDataWithID(levelID);
		
		if(statusData != null)
		{
			return statusData.GetBestPlaytime();
		}
		
		return 0.0f;
	}
	
	protected override LevelStatusData InstantiateStatusWithDataID(int dataID)
	{
		return new LevelStatusData(dataID, false);
	}
}
