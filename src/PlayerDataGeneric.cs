/*
 * Generic store of per-player status objects, one per data ID, kept in a list and found by a
 * linear search on GetID. CreateOrUpdateStatusesFromData seeds statuses from database records.
 * Subclasses wrap the protected helpers and override InstantiateStatusWithDataID to build their
 * own status type.
 */
using System.Collections.Generic;
using UnityEngine;

[SerializeAll]
public class PlayerDataGeneric<StatusClass, DataClass> where StatusClass : PlayerDataObject, new()
															 where DataClass : DBData
{
	protected List<StatusClass> statuses;
	
	public PlayerDataGeneric()
	{
		this.statuses = new List<StatusClass>();
	}
	
	/// <summary>
	/// Adds a status for each data ID not yet present and leaves existing ones, with their
	/// progress, untouched; an ID repeated in the list still yields one status.
	/// </summary>
	public void CreateOrUpdateStatusesFromData(List<DataClass> dataList)
	{
		foreach(var data in dataList)
		{
			if(this.ContainsStatusForDataWithID(data.GetID()))
			{
			}
			else
			{
				this.CreateStatusForDataWithID(data.GetID());
			}
		}
	}
	
	/// <summary>
	/// True only on a change from locked to unlocked; a missing ID, a status that is not
	/// unlockable, or one already unlocked gives false.
	/// </summary>
	protected bool UnlockStatusWithID(int dataID)
	{
		StatusClass status = this.GetStatusForDataWithID(dataID);
		
		if(status != null && status is PlayerDataObjectUnlockable)
		{
			PlayerDataObjectUnlockable unlockable = status as PlayerDataObjectUnlockable;
			
			if(!unlockable.IsUnlocked())
			{
				unlockable.Unlock();
				return true;
			}
		}
		
		return false;
	}
	
	protected bool IsStatusWithIDUnlocked(int dataID)
	{
		StatusClass status = this.GetStatusForDataWithID(dataID);
		
		if(status != null && status is PlayerDataObjectUnlockable)
		{
			PlayerDataObjectUnlockable unlockable = status as PlayerDataObjectUnlockable;
			return unlockable.IsUnlocked();
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the existing status when there is one, so repeated calls never add a second entry
	/// for an ID.
	/// </summary>
	protected StatusClass CreateStatusForDataWithID(int dataID)
	{
		StatusClass status = this.GetStatusForDataWithID(dataID);
		
		if(status != null)
		{
			return status;
		}
		
		status = this.InstantiateStatusWithDataID(dataID);
		this.statuses.Add(status);
		return status;
	}
	
	/// <summary>
	/// Every subclass here overrides this to pass the ID and a locked state.
	/// </summary>
	protected virtual StatusClass InstantiateStatusWithDataID(int dataID)
	{
		return new StatusClass();
	}
	
	protected StatusClass GetStatusForDataWithID(int dataID)
	{
		foreach(var status in this.statuses)
		{
			if(status.GetID() == dataID)
			{
				return status;
			}
		}
		
		return null;
	}
	
	protected bool ContainsStatusForDataWithID(int dataID)
	{
		return this.GetStatusForDataWithID(dataID) == null? false : true;
	}
}
