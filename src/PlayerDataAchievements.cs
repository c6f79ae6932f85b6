/*
 * Per-player achievement statuses. New entries start locked, and unlocking returns true only when
 * an achievement goes from locked to unlocked.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataAchievements : PlayerDataGeneric<AchievementStatusData, AchievementData>
{
	public PlayerDataAchievements() : base()
	{
	}
	
	public bool UnlockAchievementWithID(int achievementID)
	{
		return this.UnlockStatusWithID(achievementID);
	}
	
	public bool IsAchievementWithIDUnlocked(int achievementID)
	{
		return this.IsStatusWithIDUnlocked(achievementID);
	}
	
	protected override AchievementStatusData InstantiateStatusWithDataID(int dataID)
	{
		return new AchievementStatusData(dataID, false);
	}
}
