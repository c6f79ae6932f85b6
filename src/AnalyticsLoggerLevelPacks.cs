/*
 * Records Level Packs screen activity for analytics. Navigation, mode and share clicks go through
 * the inherited LogButtonClick with fixed labels. LogPlayButtonClick sends its own event, which
 * carries the chosen pack's id and name.
 */
using UnityEngine;
using System.Collections.Generic;


// Used for analytics.
// Class for logging events produced by Level Packs Screen
public class AnalyticsLoggerLevelPacks : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Level Packs";
	}

	public void LogNextPackButtonClick()
	{
		LogButtonClick("Next pack button");
	}
	
	public void LogPreviousPackButtonClick()
	{
		LogButtonClick("Previous pack button");
	}

	public void LogGameModeButtonClick()
	{
		LogButtonClick("Game mode button");
	}
	
	public void LogShareButtonClick()
	{
		LogButtonClick("Share this app button");
	}

	public void LogPlayButtonClick(int levelpackID, string levelpackName)
	{
		string eventName = GetFullEventName("Click play button in level packs screen");

		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		// The pack id is turned into a string because these parameters are built from string
		// values; the "levelpack_id" and "levelpack_name" keys match those used by the IAP and
		// Levels loggers.
		parameters.Add(new AnalyticsEventParameter("levelpack_id", levelpackID.ToString()));
		parameters.Add(new AnalyticsEventParameter("levelpack_name", levelpackName));

		SendEvent(eventName, parameters.ToArray());
	}

}
