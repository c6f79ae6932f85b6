/*
 * Per-player game mode statuses on the generic store. New entries start locked, and unlocking
 * reports whether the state actually changed.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataGameModes : PlayerDataGeneric<GameModeStatusData, GameModeData>
{
	public PlayerDataGameModes() : base()
	{
	}
	
	public bool UnlockGameModeWithID(int gameModeID)
	{
		return this.UnlockStatusWithID(gameModeID);
	}
	
	public bool IsGameModeWithIDUnlocked(int gameModeID)
	{
		return this.IsStatusWithIDUnlocked(gameModeID);
	}
	
	protected override GameModeStatusData InstantiateStatusWithDataID(int dataID)
	{
		return new GameModeStatusData(dataID, false);
	}
}
