/*
 * Records Trophies screen activity for analytics. Next and previous clicks use the inherited
 * LogButtonClick. Each trophy view is sent as its own event carrying the trophy name and whether
 * it is locked.
 */
using UnityEngine;
using System.Collections.Generic;


// Used for analytics.
// Class for logging events produced by trophies
public class AnalyticsLoggerTrophies : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Trophies";
	}

	// Buttons click
	public void LogNextTrophyButtonClick()
	{
		LogButtonClick("Next trophy button");
	}

	public void LogPreviousTrophyButtonClick()
	{
		LogButtonClick("Previous trophy button");
	}

	// Log view
	public void LogViewTrophy(string trophyName, bool isLocked)
	{
		string eventName = GetFullEventName("View trophy in trophies screen");

		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add(new AnalyticsEventParameter("trophy_name", trophyName));
		// The bool is sent as the text "yes" or "no" rather than as True or False.
		parameters.Add(new AnalyticsEventParameter("is_locked", isLocked ? "yes" : "no"));

		SendEvent(eventName, parameters.ToArray());
	}
}
