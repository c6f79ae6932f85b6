/*
 * Unlockable per-player record for one trophy, keyed by its data ID.
 */
using UnityEngine;

[SerializeAll]
public class TrophyStatusData : PlayerDataObjectUnlockable
{
	public TrophyStatusData() : base()
	{
	}
	
	public TrophyStatusData(int id, bool unlocked) : base(id, unlocked)
	{
	}
}
