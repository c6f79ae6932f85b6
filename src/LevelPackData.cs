/*
 * Holds one level pack's settings: a title and colour, image file names, music and leaderboard
 * IDs, two achievement flags and a tutorial flag, plus the ID, enabled flag and order from
 * DBDataOrdered. All values are set once in the constructor and only read afterwards.
 */
using UnityEngine;

public class LevelPackData : DBDataOrdered
{
	private string	_title;
	/// <summary>
	/// A UnityEngine.Color, which is a struct, so the getter returns a copy, and changing that copy
	/// leaves the stored colour unchanged.
	/// </summary>
	private Color	_color;
	private string	_backgroundImage;
	private string	_cardImage;
	private string	_thumbnailImage;
	private string	_iconImage;
	private string	_pencilImage;
	private string	_rulerImage;
	/// <summary>
	/// Music and leaderboard are stored as plain integer IDs, not as object references.
	/// </summary>
	private int		_musicID;
	private int		_leaderboardID;
	private bool	_achievementsEnabled;
	private bool	_includedIntoGlobalStatsForAchievements;
	private bool	_tutorial;

	/// <summary>
	/// Order is the fifth parameter, right after color.
	/// </summary>
	public LevelPackData(int id,
	                    bool enabled,
	                    string title,
	                    Color color,
	                    int order,
	                    string backgroundImage,
	                    string cardImage,
	                    string thumbnailImage,
	                    string iconImage,
	                    string pencilImage,
	                    string rulerImage,
	                    int musicID,
	                    int leaderboardID,
	                    bool achievementsEnabled,
	                    bool includedIntoGlobalStatsForAchievements,
	                    bool tutorial) : 
		base(id, enabled, order)
	{
		_title = title;
		_color = color;
		_backgroundImage = backgroundImage;
		_cardImage = cardImage;
		_thumbnailImage = thumbnailImage;
		_iconImage = iconImage;
		_pencilImage = pencilImage;
		_rulerImage = rulerImage;
		_musicID = musicID;
		_leaderboardID = leaderboardID;
		_achievementsEnabled = achievementsEnabled;
		_includedIntoGlobalStatsForAchievements = includedIntoGlobalStatsForAchievements;
		_tutorial = tutorial;
	}
	
	public string GetTitle() {
		return _title;
	}

	public string GetBackgroundImage() {
		return _backgroundImage;
	}

	public string GetThumbnailImage() {
		return _thumbnailImage;
	}

	public string GetCardImage() {
		return _cardImage;
	}

	public string GetIconImage() {
		return _iconImage;
	}

	public Color GetColor() {
		return _color;
	}

	public bool AreAchievementsEnabled() {
		return _achievementsEnabled;
	}

	/// <summary>
	/// Returns the flag passed as includedIntoGlobalStatsForAchievements.
	/// </summary>
	public bool IsIncludedIntorGlobalStatsForAchievements() {
		return _includedIntoGlobalStatsForAchievements;
	}

	public int GetMusicID() {
		return _musicID;
	}

	public string GetPencilImage() {
		return _pencilImage;
	}

	public string GetRulerImage() {
		return _rulerImage;
	}

	public bool IsTutorial() {
		return _tutorial;
	}

	public int GetLeaderboardID() {
		return _leaderboardID;
	}
}
