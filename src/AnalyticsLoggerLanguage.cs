/*
 * Records clicks on the language choice buttons for analytics under the "Language Screen" section.
 * Each public method forwards a fixed button label to the inherited LogButtonClick.
 */
using UnityEngine;


// Used for analytics.
// Class for logging events produced by Language Screen
public class AnalyticsLoggerLanguage : AnalyticsLogger
{
	protected override string GetSectionTitle()
	{
		return "Language Screen";
	}

	/// <summary>
	/// Each handler differs only in the label text, so a new language needs one more method of this
	/// form.
	/// </summary>
	public void LogEnglishButtonClick()
	{
		LogButtonClick("English button");
	}
	
	public void LogGermanButtonClick()
	{
		LogButtonClick("German button");
	}
	
	public void LogFrenchButtonClick()
	{
		LogButtonClick("French button");
	}

	public void LogItalianButtonClick()
	{
		LogButtonClick("Italian button");
	}
	
	public void LogSpanishButtonClick()
	{
		LogButtonClick("Spanish button");
	}

	public void LogPortugalButtonClick()
	{
		LogButtonClick("Portugal button");
	}
	
	public void LogRussianButtonClick()
	{
		LogButtonClick("Russian button");
	}

}
