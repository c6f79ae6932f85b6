/*
 * Records Options screen activity for analytics under the "Options" section. Plain button clicks,
 * including both answers to the reset confirmation, go through the inherited LogButtonClick.
 * Rotation speed changes and the reset popup opening are sent as their own events through
 * GetFullEventName and SendEvent.
 */
using UnityEngine;
using System.Collections.Generic;


// Used for analytics.
// Class for logging events produced by Options Screen
public class AnalyticsLoggerOptions : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Options";
	}

	public void LogLanguageButtonClick()
	{
		LogButtonClick("Language button");
	}
	
	public void LogSoundButtonClick()
	{
		LogButtonClick("Sound button");
	}

	public void LogMusicButtonClick()
	{
		LogButtonClick("Music button");
	}
	
	public void LogCreditsButtonClick()
	{
		LogButtonClick("Credits button");
	}
	
	public void LogResetButtonClick()
	{
		LogButtonClick("Reset game button");
	}
	
	public void LogResetYesButtonClick()
	{
		LogButtonClick("Yes button (reset game screen)");
	}
	
	public void LogResetNoButtonClick()
	{
		LogButtonClick("No button (reset game screen)");
	}
	
	public void LogRotationSpeedChange(float newRotationSpeed)
	{
		string eventName = GetFullEventName("Change rotation speed in options screen");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		// The speed is passed as a float, not a string. Since C# has no implicit float-to-string
		// conversion, this calls a different AnalyticsEventParameter constructor overload than the
		// string parameters used elsewhere.
		parameters.Add(new AnalyticsEventParameter("rotation_speed", newRotationSpeed));
		
		SendEvent(eventName, parameters.ToArray());
	}

	public void LogResetPopupOpen()
	{
		string eventName = GetFullEventName("Open reset game popup");

		// The call passes no parameter array, so only the event name is sent.
		SendEvent(eventName);
	}
}
