/*
 * Unlockable per-player record for one achievement, keyed by its data ID.
 */
using UnityEngine;

[SerializeAll]
public class AchievementStatusData : PlayerDataObjectUnlockable
{
	public AchievementStatusData() : base()
	{
	}
	
	public AchievementStatusData(int id, bool unlocked) : base(id, unlocked)
	{
	}
}
