/*
 * Holds the saved progress and settings of one player. The per-item collections for level packs,
 * levels, game modes, trophies and achievements are exposed through read-only properties and
 * changed through their own methods. Scalar settings and counters go through paired getters and
 * setters. A few of these methods carry side rules: UseSolution checks the count before spending,
 * and a remind click on the rate-me popup resets its level counter.
 */
using UnityEngine;

[SerializeAll]
public class PlayerData
{
	private PlayerDataLevelpacks _levelpacks;
	private PlayerDataLevels _levels;
	private PlayerDataGameModes _gameModes;
	private PlayerDataTrophies _trophies;
	private PlayerDataAchievements _achievements;
	private int _gameModeID;
	private int _languageID;
	private bool _soundEnabled;
	private bool _musicEnabled;
	private GUILevelButtonStatsType _levelSelectScreenStatsType;
	private float _rotationSpeedModifier;
	private int _solutions;
	private bool _proModeTutorialCompleted;
	private int _additionalTopHintDisplayCounter;
	private RateMePopupStatus _rateMePopupStatus;
	private int _rateMePopupCompletedLevelsCounter;
	
	/// <summary>
	/// Needs GameDataManager to report at least one game mode, since the first one from
	/// GetAllGameModes(true) becomes the starting mode. The language starts at SQLiteHelper.NO_ID,
	/// sound and music start on, level buttons show stars, and the player starts with 5 solutions.
	/// </summary>
	public PlayerData()
	{
		this._levelpacks = new PlayerDataLevelpacks();
		this._levels = new PlayerDataLevels();
		this._gameModes = new PlayerDataGameModes();
		this._trophies = new PlayerDataTrophies();
		this._achievements = new PlayerDataAchievements();
		this._gameModeID = GameDataManager.Instance.GetAllGameModes(true)[0].GetID();
		this._languageID = SQLiteHelper.NO_ID;
		this._musicEnabled = true;
		this._soundEnabled = true;
		this._levelSelectScreenStatsType = GUILevelButtonStatsType.Stars;
		this._rotationSpeedModifier = 0.0f;
		this._rateMePopupStatus = RateMePopupStatus.WasNotDisplayed;
		this._rateMePopupCompletedLevelsCounter = 0;
		this._solutions = 5;
		this._proModeTutorialCompleted = false;
		this._additionalTopHintDisplayCounter = 0;
	}
	
	/// <summary>
	/// The collection properties return the stored objects themselves, so callers change the saved
	/// state directly through them.
	/// </summary>
	public PlayerDataLevelpacks Levelpacks
	{
		get
		{
			return this._levelpacks;
		}
	}
	
	public PlayerDataLevels Levels
	{
		get
		{
			return this._levels;
		}
	}
	
	public void SetGameModeID(int newGameModeID)
	{
		this._gameModeID = newGameModeID;
	}
	
	public int GetGameModeID()
	{
		return this._gameModeID;
	}
	
	public PlayerDataGameModes GameModes
	{
		get
		{
			return this._gameModes;
		}
	}
	
	public void SetLanguageID(int newLanguageID)
	{
		this._languageID = newLanguageID;
	}
	
	public int GetLanguageID()
	{
		return this._languageID;
	}
	
	public PlayerDataTrophies Trophies
	{
		get
		{
			return this._trophies;
		}
	}
	
	public PlayerDataAchievements Achievements
	{
		get
		{
			return this._achievements;
		}
	}
	
	public void SetSoundState(bool state)
	{
		this._soundEnabled = state;
	}
	
	public void SetMusicState(bool state)
	{
		this._musicEnabled = state;
	}
	
	public bool GetSoundState()
	{
		return this._soundEnabled;
	}
	
	public bool GetMusicState()
	{
		return this._musicEnabled;
	}
	
	public int GetNumberOfSolutions()
	{
		return this._solutions;
	}
	
	/// <summary>
	/// Spends one solution only when at least one is left: with 1 left it returns true and leaves
	/// 0, and with 0 it returns false and changes nothing.
	/// </summary>
	public bool UseSolution()
	{
		if(this.CanUseSolution())
		{
			this._solutions--;
			return true;
		}
		
		return false;
	}
	
	public bool CanUseSolution()
	{
		if(this._solutions > 0)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Writes the value as given; only UseSolution checks the count before changing it.
	/// </summary>
	public void SetNumberOfSolutions(int newNumberOfSolution)
	{
		this._solutions = newNumberOfSolution;
	}
	
	/// <summary>
	/// Adds without a cap, and a negative argument lowers the count.
	/// </summary>
	public void AddSolutions(int numberOfSolutionsToAdd)
	{
		this._solutions += numberOfSolutionsToAdd;
	}
	
	public GUILevelButtonStatsType GetLevelSelectScreenStatsType()
	{
		return this._levelSelectScreenStatsType;
	}
	
	public void SetLevelSelectScreenStatsType(GUILevelButtonStatsType newType)
	{
		this._levelSelectScreenStatsType = newType;
	}
	
	public float GetRotationSpeedModifier()
	{
		return this._rotationSpeedModifier;
	}
	
	public void SetRotationSpeedModifier(float newModifierValue)
	{
		this._rotationSpeedModifier = newModifierValue;
	}
	
	public RateMePopupStatus GetRateMePopupStatus()
	{
		return this._rateMePopupStatus;
	}
	
	/// <summary>
	/// A remind-later click restarts the completed-levels count from 0, and other statuses leave
	/// the count as it was.
	/// </summary>
	public void SetRateMePopupStatus(RateMePopupStatus newStatus)
	{
		this._rateMePopupStatus = newStatus;
		
		switch(this._rateMePopupStatus)
		{
		case RateMePopupStatus.RemindButtonClicked:
			this.ResetRateMePopupCompletedLevelsCounter();
			break;
		}
	}
	
	/// <summary>
	/// Increments first and returns the new value, so the first call after a reset returns 1.
	/// </summary>
	public int IterateRateMePopupCompletedLevelsCounter()
	{
		this._rateMePopupCompletedLevelsCounter++;
		return this._rateMePopupCompletedLevelsCounter;
	}
	
	public void ResetRateMePopupCompletedLevelsCounter()
	{
		this._rateMePopupCompletedLevelsCounter = 0;
	}
	
	public bool IsProModeTutorialCompleted()
	{
		return this._proModeTutorialCompleted;
	}
	
	public void MarkProModeTutorialAsCompleted()
	{
		this._proModeTutorialCompleted = true;
	}
	
	public int GetAdditionalTopHintDisplayCounter()
	{
		return this._additionalTopHintDisplayCounter;
	}
	
	public void IterateAdditionalTopHintDisplayCounter()
	{
		this._additionalTopHintDisplayCounter++;
	}
}

public delegate void ImageAutoCompletionBegan();
