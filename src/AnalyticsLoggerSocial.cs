using UnityEngine;
using System.Collections.Generic;


// Used for analytics.
// Class for logging events produced by social
public class AnalyticsLoggerSocial : AnalyticsLogger
{
	/// <summary>
	/// Every rate popup action is sent under this section title.
	/// </summary>
	protected override string GetSectionTitle()
	{
		return "Social";
	}

	// Rate popup - open popup
	public void LogRatePopupOpen()
	{
		// All four popup actions share one "Rate popup" event, and only the "action" value tells
		// them apart.
		LogRatePopupAction("Open popup");
	}
	
	// Rate popup - yes button click
	public void LogRatePopupYesButtonClick()
	{
		LogRatePopupAction("Click yes");
	}
	
	// Rate popup - later button click
	public void LogRatePopupLaterButtonClick()
	{
		LogRatePopupAction("Click remind later");
	}
	
	// Rate popup - never button click
	public void LogRatePopupNeverButtonClick()
	{
		LogRatePopupAction("Click do not ask again");
	}
	
	// Rate popup
	protected void LogRatePopupAction(string actionName)
	{
		// The action strings are matched in reports, so changing one splits the counts for that
		// choice.
		string eventName = GetFullEventName("Rate popup");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add(new AnalyticsEventParameter("action", actionName));
		
		SendEvent(eventName, parameters.ToArray());
	}

}
