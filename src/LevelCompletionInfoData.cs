/*
 * Keeps one game mode's best time, completion count and cheat flag for a level. A record built
 * from values starts with a count of 1, and later completions update it through the update and
 * iterate methods. The parameterless constructor leaves every field at zero or false.
 */
using UnityEngine;

[SerializeAll]
public class LevelCompletionInfoData
{
	private int _gameModeID;
	private float _completionTime;
	private int _completionCounter;
	private bool _cheated;
	
	public LevelCompletionInfoData()
	{
		this._gameModeID = 0;
		this._completionTime = 0.0f;
		this._completionCounter = 0;
		this._cheated = false;
	}
	
	public LevelCompletionInfoData(int gameModeID, float completionTime, bool cheated)
	{
		this._gameModeID = gameModeID;
		this._completionTime = completionTime;
		this._completionCounter = 1;
		this._cheated = cheated;
	}
	
	/// <summary>
	/// Replaces the stored time only when the new one is strictly lower: stored 40 and new 35 gives
	/// true and stores 35, while new 40 gives false and keeps 40.
	/// </summary>
	public bool UpdateCompletionTime(float newCompletionTime)
	{
		bool completionImproved = false;
		
		if(newCompletionTime < this._completionTime)
		{
			this._completionTime = newCompletionTime;
			completionImproved = true;
		}
		
		return completionImproved;
	}
	
	public void IterateCompletionCounter()
	{
		this._completionCounter++;
	}
	
	public void UpdateCheatedStatus(bool newCheatedStatus)
	{
		this._cheated = newCheatedStatus;
	}
	
	public int GetGameModeID()
	{
		return this._gameModeID;
	}
	
	public float GetCompletionTime()
	{
		return this._completionTime;
	}
	
	public bool CheatUsed()
	{
		return this._cheated;
	}
}
