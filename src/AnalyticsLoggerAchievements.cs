/*
 * Logger for the achievements screen; its events are prefixed with "Achievements - ".
 */
using UnityEngine;

public class AnalyticsLoggerAchievements : AnalyticsLogger {
	
	public AnalyticsLoggerAchievements() {
	}
	
	protected override string GetSectionTitle() {
		return "Achievements";
	}
}
