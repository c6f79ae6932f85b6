/*
 * Keeps three separate lists of unlocked IDs, for achievements, trophies and game modes. Each
 * Unlock method appends without checking for duplicates, and each getter returns the live list
 * itself rather than a copy.
 */
using System.Collections.Generic;

public class PlayerDataUnlocks
{
    private List<int> unlockedAchievementsIDs;
    private List<int> unlockedTrophiesIDs;
    private List<int> unlockedGameModesIDs;

    public PlayerDataUnlocks ()
    {
		unlockedAchievementsIDs = new List<int>();
		unlockedTrophiesIDs = new List<int>();
		unlockedGameModesIDs = new List<int>();
    }

    public void UnlockAchievementWithID (int achievementID)
    {
		unlockedAchievementsIDs.Add(achievementID);
    }

    public void UnlockTrophyWithID(int trophyID)
    {
		unlockedTrophiesIDs.Add(trophyID);
    }

    public void UnlockGameModeWithID(int gamemodeID)
    {
		unlockedGameModesIDs.Add(gamemodeID);
    }

    /// <summary>
    /// Callers get the internal list, so adding to or clearing it changes this object's state.
    /// </summary>
    public List<int> GetUnlockedAchievements()
    {
    	return unlockedAchievementsIDs;
    }

    public List<int> GetUnlockedTrophies()
    {
    	return unlockedTrophiesIDs;
    }

    public List<int> GetUnlockedGameModes()
    {
    	return unlockedGameModesIDs;
    }
}
