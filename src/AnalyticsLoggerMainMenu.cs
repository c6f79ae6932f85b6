/*
 * Records Main Menu button clicks for analytics under the "Main Menu" section. Each public method
 * passes a fixed label to the inherited LogButtonClick, so the label text is all that tells one
 * click apart from another in the data.
 */
using UnityEngine;


// Used for analytics.
// Class for logging events produced by Main Menu
public class AnalyticsLoggerMainMenu : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Main Menu";
	}

	public void LogPlayButtonClick()
	{
		LogButtonClick("Play button");
	}

	public void LogEditorButtonClick()
	{
		LogButtonClick("Editor button");
	}

	public void LogTrophiesButtonClick()
	{
		LogButtonClick("Trophies button");
	}

	public void LogAchievementsButtonClick()
	{
		LogButtonClick("Achievements button");
	}

	public void LogLeaderboardsButtonClick()
	{
		LogButtonClick("Leader boards button");
	}

	public void LogOptionsButtonClick()
	{
		LogButtonClick("Options button");
	}

	public void LogFacebookButtonClick()
	{
		LogButtonClick("Facebook button");
	}

	public void LogICloudButtonClick()
	{
		LogButtonClick("iCloud button");
	}

}
