/*
 * Unlockable per-player record for one level pack, keyed by its data ID.
 */
using UnityEngine;

[SerializeAll]
public class LevelPackStatusData : PlayerDataObjectUnlockable
{
	public LevelPackStatusData() : base()
	{
	}
	
	public LevelPackStatusData(int id, bool unlocked) : base(id, unlocked)
	{
	}
}
