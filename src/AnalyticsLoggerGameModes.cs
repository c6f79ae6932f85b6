/*
 * Logger for choosing a game mode: each method sends "Game Mode - Click button" with the chosen
 * mode's button name.
 */
using UnityEngine;

public class AnalyticsLoggerGameModes : AnalyticsLogger {
	
	public AnalyticsLoggerGameModes() {
	}
	
	protected override string GetSectionTitle() {
		return "Game Mode";
	}

	public void LogNormalButtonClick() {
		LogButtonClick( "Normal button" );
	}
	
	public void LogAdvancedButtonClick() {
		LogButtonClick( "Advanced button" );
	}
	
	public void LogProButtonClick() {
		LogButtonClick( "Pro button" );
	}
}
