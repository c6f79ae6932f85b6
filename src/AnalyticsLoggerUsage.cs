/*
 * Records user setting changes for analytics under the "Usage" section. Sound, music and reset
 * toggles are sent as parameterless events through SendEventWithFullName. Game mode and language
 * changes take an id, look it up through GameDataManager.Instance and send the looked-up title or
 * code. If the lookup finds nothing, no event is sent.
 */
using UnityEngine;
using System.Collections.Generic;


// Used for analytics.
// Class for logging events produced by user
public class AnalyticsLoggerUsage : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Usage";
	}

	public void LogSoundEnable()
	{
		SendEventWithFullName("Enable sound");
	}
	
	public void LogSoundDisable()
	{
		SendEventWithFullName("Disable sound");
	}
	
	public void LogMusicEnable()
	{
		SendEventWithFullName("Enable music");
	}

	public void LogMusicDisable()
	{
		SendEventWithFullName("Disable music");
	}
	
	public void LogResetProgress()
	{
		SendEventWithFullName("Reset game progress");
	}
	
	public void LogGameModeChange(int gamemodeID)
	{
		// The id is resolved through the game data so the event records the mode's title instead
		// of the bare number.
		GameModeData gamemodeData = GameDataManager.Instance.GetGameModeWithID(gamemodeID, true);

		// An id that resolves to null sends nothing, so unknown modes are dropped silently rather
		// than logged.
		if (gamemodeData != null)
		{
			string eventName = GetFullEventName("Change game mode");

			List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
			parameters.Add(new AnalyticsEventParameter("mode", gamemodeData.GetTitle()));
		
			SendEvent(eventName, parameters.ToArray());
		}
	}

	public void LogLanguageChange(int languageID)
	{
		// As with game modes, a language id with no matching data produces no event.
		LanguageData languageData = GameDataManager.Instance.GetLanguageWithID(languageID);

		if (languageData != null)
		{
			string eventName = GetFullEventName("Change language");
			
			List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
			// The value sent under "language_id" is the language's code from GetCode, not the
			// numeric id the method received.
			parameters.Add(new AnalyticsEventParameter("language_id", languageData.GetCode()));
			
			SendEvent(eventName, parameters.ToArray());
		}
	}
}
