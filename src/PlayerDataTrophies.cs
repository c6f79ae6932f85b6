/*
 * Per-player trophy statuses. New entries start locked, and unlocking returns true only when a
 * trophy goes from locked to unlocked.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataTrophies : PlayerDataGeneric<TrophyStatusData, TrophyData>
{
	public PlayerDataTrophies() : base()
	{
	}
	
	public bool UnlockTrophyWithID(int trophyID)
	{
		return this.UnlockStatusWithID(trophyID);
	}
	
	public bool IsTrophyWithIDUnlocked(int trophyID)
	{
		return this.IsStatusWithIDUnlocked(trophyID);
	}
	
	protected override TrophyStatusData InstantiateStatusWithDataID(int dataID)
	{
		return new TrophyStatusData(dataID, false);
	}
}
