/*
 * Records save and load of game progress under the "System" section, each as a parameterless
 * event.
 */
using UnityEngine;


public class AnalyticsLoggerSystem : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "System";
	}

	public void LogSaveGame()
	{
		SendEventWithFullName("Save game progress");
	}
	
	public void LogLoadGame()
	{
		SendEventWithFullName("Load game progress");
	}
}
