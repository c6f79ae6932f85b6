/*
 * Tracks one level's unlock state plus a list of per-game-mode completion records, with at most
 * one record per mode ID. Complete adds or updates the record for a mode. The best-score,
 * best-stars and best-time queries scan every record, and score and stars come from
 * GameDataManager converting each stored time for its mode.
 */
using System.Collections.Generic;
using UnityEngine;

[SerializeAll]
public class LevelStatusData : PlayerDataObjectUnlockable
{
	private List<LevelCompletionInfoData> completionInfo;
	/// <summary>
	/// Holds the cheat flag of the most recent Complete call, whichever mode that call was in.
	/// </summary>
	private bool isCheadUsed;
	
	public LevelStatusData() : base()
	{
	}
	
	public LevelStatusData(int id, bool unlocked) : base(id, unlocked)
	{
		this.completionInfo = new List<LevelCompletionInfoData>();
	}
	
	/// <summary>
	/// Returns true only when an existing record's time got strictly lower; a first completion in a
	/// mode adds a record and returns false. For an existing record the counter still rises and the
	/// cheat flag is overwritten even when the time does not improve.
	/// </summary>
	public bool Complete(float playTime, int gameModeID, bool cheatUsed)
	{
		bool completionImproved = false;
		this.isCheadUsed = cheatUsed;
		LevelCompletionInfoData levelCompletionInfo = this.GetCompletionInfoForGameModeWithID(gameModeID);
		
		if(levelCompletionInfo == null)
		{
			levelCompletionInfo = new LevelCompletionInfoData(gameModeID, playTime, cheatUsed);
			this.completionInfo.Add(levelCompletionInfo);
		}
		else
		{
			completionImproved = levelCompletionInfo.UpdateCompletionTime(playTime);
			levelCompletionInfo.IterateCompletionCounter();
			levelCompletionInfo.UpdateCheatedStatus(cheatUsed);
		}
		
		return completionImproved;
	}
	
	public bool IsLevelCompletedInGameModeWithID(int gameModeID)
	{
		LevelCompletionInfoData completionInfo = this.GetCompletionInfoForGameModeWithID(gameModeID);
		
		if(completionInfo != null)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsLevelCompletedInAnyGameMode()
	{
		if(this.completionInfo.Count > 0)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Highest converted score across all modes; it is 0 when there are no records, because the
	/// running best starts at 0.
	/// </summary>
	public int GetBestScore()
	{
		int bestScore = 0;
		int currentScore = 0;
		
		foreach(var completionInfoData in this.completionInfo)
		{
			currentScore = this.ConvertTimeAndStarsToScoreForGameModeWithID(completionInfoData.GetCompletionTime(), completionInfoData.GetGameModeID());
			
			if(currentScore > bestScore)
			{
				bestScore = currentScore;
			}
		}
		
		return bestScore;
	}
	
	public int GetBestStarsNumber()
	{
		int bestStarsNumber = 0;
		int currentStarsNumber = 0;
		
		foreach(var completionInfoData in this.completionInfo)
		{
			currentStarsNumber = this.ConvertTimeToStarsForGameModeWithID(completionInfoData.GetCompletionTime(), completionInfoData.GetGameModeID());
			
			if(currentStarsNumber > bestStarsNumber)
			{
				bestStarsNumber = currentStarsNumber;
			}
		}
		
		return bestStarsNumber;
	}
	
	/// <summary>
	/// Lowest stored time across modes, with 0 serving as "no best yet": times 42.5 then 30 give
	/// 30, and no records give 0.
	/// </summary>
	public float GetBestPlaytime()
	{
		float bestPlaytime = 0.0f;
		float currentPlaytime = 0.0f;
		
		foreach(var completionInfoData in this.completionInfo)
		{
			currentPlaytime = completionInfoData.GetCompletionTime();
			
			if(bestPlaytime == 0.0f)
			{
				bestPlaytime = currentPlaytime;
			}
			
			if(currentPlaytime < bestPlaytime)
			{
				bestPlaytime = currentPlaytime;
			}
		}
		
		return bestPlaytime;
	}
	
	public bool IsCheatUsed()
	{
		return this.isCheadUsed;
	}
	
	private int ConvertTimeToStarsForGameModeWithID(float timeInSeconds, int gameModeID)
	{
		return GameDataManager.Instance.ConvertTimeToWholeStarsForGameModeWithID(timeInSeconds, gameModeID);
	}
	
	private int ConvertTimeAndStarsToScoreForGameModeWithID(float timeInSeconds, int gameModeID)
	{
		return GameDataManager.Instance.ConvertTimeAndStarsToScoreForGameModeWithID(timeInSeconds, gameModeID);
	}
	
	/// <summary>
	/// Linear scan by mode ID that returns the first match or null.
	/// </summary>
	private LevelCompletionInfoData GetCompletionInfoForGameModeWithID(int gameModeID)
	{
		foreach(var completionInfo in this.completionInfo)
		{
			if(completionInfo.GetGameModeID() == gameModeID)
			{
				return completionInfo;
			}
		}
		
		return null;
	}
}
