/*
 * Shows a level's result. SetLevelCompletionTime resets the display, then turns the time into a
 * time score, whole stars and a star score for the current game mode, and disables the stars not
 * earned. When shown, the popup waits for the base show animation to finish. It then counts up the
 * time score, the star score and their sum in turn, while Update writes the current title and
 * counter to the label every frame. Finally it hides itself after a delay. The result-improved
 * stamp is shown or reset with the popup and hidden with it.
 */
using System;
using UnityEngine;
using System.Collections;

public class GUILevelCompletePanelPopupMain : GUIGameScreenPanelElement {
	
	public UILabel scoreLabel;
	public UILabel timeLabel;
	public GUILevelCompletePanelResultImprovedStamp resultImprovedStamp;
	
	public UIFilledSprite[] stars;
	
	private string scoreTitle = null;
	/// <summary>
	/// Set by SetLevelCompletionTime and read by Show to choose between showing the stamp and
	/// resetting it.
	/// </summary>
	private bool resultImporved = false;
	
	private int timeScore = 0;
	private int starsScore = 0;
	
	/// <summary>
	/// Written by the tween callbacks during the count-up, and set back to 0 by ResetScore.
	/// </summary>
	private int scoreCounter = 0;
	
	// this objects public members can be changed from the editor
	public float calculationDuration = 1;
	public float calculationPause = 0.5f;
	public float delayBeforeAutoHide = 2;
	public string timeStringLocalizationId = "Time";
	public string starsStringLocalizationId = "Stars";
	public string totalStringLocalizationId = "Total";
	
	void Update()
	{
		// Because this runs every frame, the label needs no other refresh. n0 groups digits, so
		// 12345 shows as "title: 12,345" in a culture that uses commas.
		scoreLabel.text = string.Format("{0}: {1:n0}", scoreTitle, scoreCounter);
	}
	
	public override float Show() 
	{
		float animationTime = base.Show();
		// Show returns the base animation length, and the count-up waits that long before
		// starting.
		StartCoroutine(AnimateScoreCalculationWithDelay(animationTime));
		if (resultImprovedStamp != null) 
		{
			if (resultImporved) 
			{
				resultImprovedStamp.Show(animationTime);
			}
			else 
			{
				resultImprovedStamp.ResetDisplayState();
			}
		}
		
		return animationTime;
	}
	
	public override float Hide(bool instantly = false) 
	{
		if (resultImprovedStamp != null) 
		{
			resultImprovedStamp.Hide(instantly);
		}
		
		return base.Hide(instantly);
	}
	
	public void SetLevelCompletionTime(float levelCompletionTime, bool wasResultImproved) 
	{
		ResetScore();
		
		SetScoreAndStarsFromTime(levelCompletionTime);
		
		resultImporved = wasResultImproved;
	}
	
	void ResetScore () 
	{
		scoreTitle = LocalizeString(timeStringLocalizationId);
		
		timeScore = 0;
		starsScore = 0;
		
		scoreCounter = 0;
		scoreLabel.text = string.Empty;
		timeLabel.text = "00:00";
		
		foreach (UIFilledSprite star in stars) 
		{
			// Re-enables every star so that stars disabled for a previous result come back before
			// the new result is applied.
			star.gameObject.SetActive(true);
		}
	}
	
	void SetScoreAndStarsFromTime (float levelCompletionTime) 
	{
		int gameModeID = PlayerDataManager.Instance.GetCurrentGameModeID();
		// time is expressed in seconds
		timeScore = GameDataManager.Instance.ConvertTimeToScoreForGameModeWithID(levelCompletionTime, gameModeID);
		int wholeStars = GameDataManager.Instance.ConvertTimeToWholeStarsForGameModeWithID(levelCompletionTime, gameModeID);
		starsScore = GameDataManager.Instance.ConvertStarsToScoreForGameModeWithID(wholeStars, gameModeID);
		
		// Seconds are floored, so 125.7 s becomes 125 s and shows as 02:05. TimeSpan.Minutes
		// leaves out whole hours, so 3725 s also shows as 02:05.
		TimeSpan completionTime = new TimeSpan(0, 0, Mathf.FloorToInt(levelCompletionTime));
		
		timeLabel.text = string.Format("{0:00}:{1:00}", completionTime.Minutes, completionTime.Seconds);
		
		// the stars.Length - wholeStars represent the number of stars that should be disabled
		for (int index = 0; index < stars.Length - wholeStars; ++index) 
		{
			stars[index].gameObject.SetActive(false);
		}
	}
	
	void AnimateScoreCalculation()
	{
		ChangeScoreTitleTo(timeStringLocalizationId);
		// The three tweens share one duration and are staggered by calculationDuration +
		// calculationPause. With the defaults, time counts during 0–1 s, stars during 1.5–2.5 s
		// and the total during 3–4 s. Each tween restarts the counter from 0, and the last two
		// switch the title when they start.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", (float)timeScore, iTweenParameters.time, calculationDuration, iTweenParameters.onupdate, "UpdateScoreCalculatorValue"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", (float)starsScore, iTweenParameters.time, calculationDuration, iTweenParameters.delay, calculationDuration + calculationPause, iTweenParameters.onupdate, "UpdateScoreCalculatorValue", iTweenParameters.onstart, "ChangeScoreTitleTo", iTweenParameters.onstartparams, starsStringLocalizationId));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", (float)(timeScore + starsScore), iTweenParameters.time, calculationDuration, iTweenParameters.delay, (calculationDuration + calculationPause) *2, iTweenParameters.onupdate, "UpdateScoreCalculatorValue", iTweenParameters.onstart, "ChangeScoreTitleTo", iTweenParameters.onstartparams, totalStringLocalizationId));
		// With the defaults, the hide starts (1 + 0.5) * 3 + 2 = 6.5 s after the count-up begins,
		// which is 2.5 s after the total finishes.
		StartCoroutine(HideWithDelayInSeconds((calculationDuration + calculationPause) * 3 + delayBeforeAutoHide));
	}
	
	// this method is needed for iTween (it should be private)
	void UpdateScoreCalculatorValue (float newValue) 
	{
		// Flooring keeps the displayed counter a whole number while the tween passes through
		// fractions.
		scoreCounter = Mathf.FloorToInt(newValue);	
	}
	
	// this method is needed for iTween (it should be private)
	void ChangeScoreTitleTo (string newTitle) 
	{
		// Receives the localization id passed as onstartparams, so the title changes as each tween
		// begins.
		scoreTitle = LocalizeString(newTitle);
	}
	
	IEnumerator AnimateScoreCalculationWithDelay (float seconds) 
	{
		yield return new WaitForSeconds(seconds);
		AnimateScoreCalculation();
	}
	
	IEnumerator HideWithDelayInSeconds (float seconds) 
	{
		yield return new WaitForSeconds(seconds);
		Hide();
	}
	
	string LocalizeString (string stringToLocalize) 
	{
		return LocalizationManager.Instance.Get(stringToLocalize, LocalizationPages.GameScreen);
	}
}
