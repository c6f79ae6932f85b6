/*
 * Records Levels screen activity for analytics under the "Levels" section. Mode and stats clicks
 * go through the inherited LogButtonClick. A level selection is sent as its own event that names
 * the pack and the level picked.
 */
using UnityEngine;
using System.Collections.Generic;


// Used for analytics.
// Class for logging events produced by Levels Screen
public class AnalyticsLoggerLevels : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Levels";
	}

	public void LogGameModeButtonClick()
	{
		LogButtonClick("Mode button");
	}
	
	public void LogStatsButtonClick()
	{
		LogButtonClick("Stats button");
	}
	
	public void LogLevelButtonClick(int levelpackID, string levelpackName, int levelNumber)
	{
		string eventName = GetFullEventName("Click level button in levels screen");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add(new AnalyticsEventParameter("levelpack_id", levelpackID.ToString()));
		parameters.Add(new AnalyticsEventParameter("levelpack_name", levelpackName));
		// The level number the caller passes is sent under the "level_id" key, the same key the
		// IAP logger fills from its level index.
		parameters.Add(new AnalyticsEventParameter("level_id", levelNumber.ToString()));
		
		SendEvent(eventName, parameters.ToArray());
	}

}
