/*
 * Holds one game mode's settings and converts a play time into stars and scores. Besides texts and
 * icon names, it stores three per-star time limits, the scoring rates, the number of stars needed
 * to unlock the mode and three display flags, all fixed at construction. ConvertSecondsToStars
 * walks the three star limits in turn, using GetSecondsForStarNumber and GetPercentsFromTime. The
 * two score methods are linear formulas whose results are floored to integers.
 */
using UnityEngine;

public class GameModeData : DBDataOrdered
{
	private string	_title;
	private string  _description;
	private string  _descriptionLocked;
	private string	_bigIconFilename;
	private string  _smallIconFilename;
	private float   _secondsForStar1;
	private float	_secondsForStar2;
	private float	_secondsForStar3;
	private float	_autocompletionAngle;
	private float	_initialScorePerLevel;
	private float	_secondsForCheating;
	private float	_scorePerSeconds;
	private float	_scorePerStar;
	private int		_starsRequiredToUnlock;
	private bool	_showGuidelines;
	private bool	_showTopHint;
	private bool	_useLayers;

	/// <summary>
	/// Unlike the other record constructors, order is not right after enabled; it comes after
	/// showGuideLines, between the unlock count and showTopHint.
	/// </summary>
	public GameModeData(int id,
	                    bool enabled,	
			            string title,
						string description,
						string descriptionLocked,
						string bigIconFilename,
						string smallIconFilename,
						float secondsForStar1,
						float secondsForStar2,
						float secondsForStar3,
						float autocompletionAngle,
						float initialScorePerLevel,
						float secondsForCheating,
						float scorePerSeconds,
						float scorePerStar,
						int starsRequiredToUnlock,
						bool showGuideLines,
						int order,
						bool showTopHint,
	                    bool useLayers) 
			            : base(id, enabled, order)
	{
		this._title = title;
		this._description = description;
		this._descriptionLocked = descriptionLocked;
		this._bigIconFilename = bigIconFilename;
		this._smallIconFilename = smallIconFilename;
		this._secondsForStar1 = secondsForStar1;
		this._secondsForStar2 = secondsForStar2;
		this._secondsForStar3 = secondsForStar3;
		this._autocompletionAngle = autocompletionAngle;
		this._initialScorePerLevel = initialScorePerLevel;
		this._secondsForCheating = secondsForCheating;
		this._scorePerSeconds = scorePerSeconds;
		this._scorePerStar = scorePerStar;
		this._starsRequiredToUnlock = starsRequiredToUnlock;
		this._showGuidelines = showGuideLines;
		this._showTopHint = showTopHint;
		this._useLayers = useLayers;
	}

	public string GetTitle() {
		return _title;
	}

	public string GetDescription() {
		return _description;
	}

	public string GetDescriptionLocked() {
		return _descriptionLocked;
	}

	public string GetBigIconFilename() {
		return _bigIconFilename;
	}

	public string GetSmallIconFilename() {
		return _smallIconFilename;
	}
	
	public bool ShowTopHint() {
		return _showTopHint;
	}
	
	public int GetNumberOfStarsRequiredToUnlock() {
		return _starsRequiredToUnlock;
	}

	/// <summary>
	/// Any star number outside 1 to 3 gives 0, which ConvertSecondsToStars treats as a star that is
	/// granted outright.
	/// </summary>
	private float GetSecondsForStarNumber(int starNumber) {
		switch (starNumber) {
			case 1: return _secondsForStar1;
			case 2: return _secondsForStar2;
			case 3: return _secondsForStar3;
			default: return 0.0f;
		}
	}

	public float GetAutocompletionAngle() {
		return _autocompletionAngle;
	}

	public float GetSecondsForCheating() {
		return _secondsForCheating;
	}

	public bool AreGuidelinesVisible() {
		return _showGuidelines;
	}

	/// <summary>
	/// Each limit is a time window that starts where the previous one ended. A star gets 1 minus
	/// the clamped share of its window used, and then its seconds are subtracted. Example with
	/// limits 10, 20, 30 and 25 seconds: star 1 gives 0 and 15 seconds remain; star 2 gives 1 −
	/// 0.75 = 0.25 and −5 remain; star 3 gives 1, so the total is 1.25, or 2 when rounded up. A
	/// limit of 0 or less adds a full star and uses no time. The result is always between 0 and 3.
	/// </summary>
	public float ConvertSecondsToStars(float seconds, bool useWholeNumbers = false) {
		int starsCount = 3;

		float starsResult = 0.0f;
		float starSeconds = 0.0f;
		float starsPercent = 0.0f;

		for (int i = 1; i <= starsCount; i++) {
			starSeconds = GetSecondsForStarNumber(i);

			if (starSeconds <= 0.0f) {
				starsResult += 1.0f;
			} else {
				starsPercent = 1.0f - GetPercentsFromTime(seconds, starSeconds);

				starsResult += starsPercent;


				seconds -= starSeconds;
			}
		}

		if (useWholeNumbers) {
			starsResult = Mathf.Ceil(starsResult);
		}

		return starsResult;
	}

	/// <summary>
	/// Adds the per-second rate times the seconds to the starting score, raises a negative result
	/// to 0, then rounds down. For example, 1000 + (−10 × 30.5) = 695 gives 695.
	/// </summary>
	public int ConvertSecondsToScore(float seconds) {
		float score = _initialScorePerLevel + _scorePerSeconds * seconds;
		
		if (score < 0) {
			score = 0;
		}

		return Mathf.FloorToInt(score);
	}

	/// <summary>
	/// The product is rounded down and never clamped, so a negative rate or star count gives a
	/// negative score.
	/// </summary>
	public int ConvertStarsToScore(int starsNumber) {
		return Mathf.FloorToInt(_scorePerStar * starsNumber);
	}

	/// <summary>
	/// Returns the ratio clamped to 0–1. The only caller passes a fullValue greater than zero, so
	/// there is no division by zero.
	/// </summary>
	private float GetPercentsFromTime(float timeValue, float fullValue) {
		float percents = timeValue / fullValue;

		if (percents > 1.0f) {
			percents = 1.0f;
		}

		if (percents < 0.0f) {
			percents = 0.0f;
		}

		return percents;
	}

	public bool UseLayers() {
		return _useLayers;
	}

}
