/*
 * Per-player level pack statuses with unlock-all, single unlock and unlocked checks. Unlocking an
 * unknown pack ID does nothing, and checking one reports it locked.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataLevelpacks : PlayerDataGeneric<LevelPackStatusData, LevelPackData>
{
	public PlayerDataLevelpacks() : base()
	{
	}
	
	/// <summary>
	/// Covers only statuses already created, so packs not yet seeded stay locked.
	/// </summary>
	public void UnlockAllLevelpacks()
	{
		foreach(var status in this.statuses)
		{
			status.Unlock();
		}
	}
	
	public void UnlockLevelpackWithID(int levelpackID)
	{
		LevelPackStatusData statusData = this.GetStatusForDataWithID(levelpackID);
		
		if(statusData != null)
		{
			statusData.Unlock();
		}
	}
	
	public bool IsLevelpackWithIDUnlocked(int levelpackID)
	{
		LevelPackStatusData statusData = this.GetStatusForDataWithID(levelpackID);
		
		if(statusData != null)
		{
			return statusData.IsUnlocked();
		}
		
		return false;
	}
	
	protected override LevelPackStatusData InstantiateStatusWithDataID(int dataID)
	{
		return new LevelPackStatusData(dataID, false);
	}
}
