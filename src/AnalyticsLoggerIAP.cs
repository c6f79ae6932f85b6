/*
 * Records in-app purchase and solution-use activity for analytics under the "IAP" section that
 * GetSectionTitle returns. Button clicks go through the inherited LogButtonClick. Each popup and
 * purchase step is funnelled through one of two helpers, LogBuyingBehaviour or
 * LogUseSolutionAction. Each helper sends a single fixed event name and carries the specific step
 * in an "action" parameter. LogSolutionUse builds its own richer parameter list of level, pack,
 * mode, time and remaining solutions. Every event name is passed through GetFullEventName before
 * SendEvent, and none of the methods keep state between calls.
 */
using System.Collections.Generic;
using UnityEngine;

// Used for analytics.
// Class for logging events produced by IAP
public class AnalyticsLoggerIAP : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "IAP";
	}

	// Use solution
	public void LogSolutionUse(
		int levelIndex, string levelName, 
		int levelpackID, string levelpackName, 
		string gamemodeName, float time, 
		int solutionsLeft)
	{
		// The short label is expanded by GetFullEventName before sending, the same way the other
		// events in this class are named.
		string eventName = GetFullEventName("Use solution");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add(new AnalyticsEventParameter("level_id", levelIndex.ToString()));
		parameters.Add(new AnalyticsEventParameter("level_name", levelName));
		parameters.Add(new AnalyticsEventParameter("levelpack_id", levelpackID.ToString()));
		parameters.Add(new AnalyticsEventParameter("levelpack_name", levelpackName));
		parameters.Add(new AnalyticsEventParameter("game_mode", gamemodeName));
		// FloorToInt rounds toward negative infinity, so a time of 12.7 is sent as "12" and -0.5
		// as "-1"; fractional seconds are dropped from the event.
		parameters.Add(new AnalyticsEventParameter("time", Mathf.FloorToInt(time).ToString()));
		parameters.Add(new AnalyticsEventParameter("solutions_left", solutionsLeft.ToString()));
		
		// SendEvent takes an array, so the list used to build the parameters is copied into one
		// with ToArray.
		SendEvent(eventName, parameters.ToArray());
	}

	// Buy solutions button click
	public void LogBuySolutionsFromGameButtonClick()
	{
		LogButtonClick("Buy solutions button in game screen");
	}
	
	public void LogBuySolutionsFromMenuButtonClick()
	{
		LogButtonClick("Buy solutions button in menu screen");
	}

	public void LogUseSolutionsFromGameButtonClick()
	{
		LogButtonClick("Use solutions button in game screen");
	}

	// Buying behaviour - open popup
	public void LogOpenBuySolutionsPopupInGameScreen()
	{
		// The game-screen and menu-screen variants share one event and differ only in the action
		// text, so where the popup opened is recorded in that text.
		LogBuyingBehaviour("Open buy solutions popup (game screen)");
	}

	public void LogOpenBuySolutionsPopupInMenuScreen()
	{
		LogBuyingBehaviour("Open buy solutions popup (menu screen)");
	}

	// Buying behaviour - buy button click
	public void LogBuySmallSolutionsPackFromGameScreen()
	{
		LogBuyingBehaviour("Buy 5 solutions (game screen)");
	}
	
	public void LogBuyBigSolutionsPackFromGameScreen()
	{
		LogBuyingBehaviour("Buy 15 solutions (game screen)");
	}
	
	public void LogBuySmallSolutionsPackFromMenuScreen()
	{
		LogBuyingBehaviour("Buy 5 solutions (menu screen)");
	}
	
	public void LogBuyBigSolutionsPackFromMenuScreen()
	{
		LogBuyingBehaviour("Buy 15 solutions (menu screen)");
	}

	// Buying behaviour - purchase cancel
	public void LogPurchaseCancelInGameScreen()
	{
		LogBuyingBehaviour("Cancel (game screen)");
	}
	
	public void LogPurchaseCancelInMenuScreen()
	{
		LogBuyingBehaviour("Cancel (menu screen)");
	}

	// Buying behaviour
	protected void LogBuyingBehaviour(string actionName)
	{
		// Every buying-behaviour caller ends up under this one event name, and only the "action"
		// value tells an open, a pack purchase or a cancel apart.
		string eventName = GetFullEventName("Buying behaviour");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add(new AnalyticsEventParameter("action", actionName));
		
		SendEvent(eventName, parameters.ToArray());
	}
	
	// Use solution popup - open popup
	public void LogUseSolutionPopupOpen()
	{
		LogUseSolutionAction("Open popup");
	}
	
	// Use solution popup - yes button click
	public void LogUseSolutionPopupYesButtonClick()
	{
		LogUseSolutionAction("Click yes button");
	}
	
	// Use solution popup - no button click
	public void LogUseSolutionPopupNoButtonClick()
	{
		LogUseSolutionAction("Click no button");
	}
	
	// Use solution popup
	protected void LogUseSolutionAction(string actionName)
	{
		// The escaped quotes put literal quotation marks around Use solution inside the event
		// name.
		string eventName = GetFullEventName("\"Use solution\" popup (game screen)");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add(new AnalyticsEventParameter("action", actionName));
		
		SendEvent(eventName, parameters.ToArray());
	}
}
