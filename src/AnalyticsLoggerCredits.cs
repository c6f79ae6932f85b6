/*
 * Logger for the credits screen. LogWatchedAllCredits calls SendEvent directly, so its event name
 * has no "Credits - " prefix.
 */
using UnityEngine;

public class AnalyticsLoggerCredits : AnalyticsLogger {
	
	public AnalyticsLoggerCredits() {
	}
	
	protected override string GetSectionTitle() {
		return "Credits";
	}
	
	public void LogWatchedAllCredits() {
		SendEvent("Watched all credits in credits screen");
	}
}
