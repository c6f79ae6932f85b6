/*
 * Unlockable per-player record for one game mode, keyed by its data ID.
 */
using UnityEngine;

[SerializeAll]
public class GameModeStatusData : PlayerDataObjectUnlockable
{
	public GameModeStatusData() : base()
	{
	}
	
	public GameModeStatusData(int id, bool unlocked) : base(id, unlocked)
	{
	}
}
