using System;
using UnityEngine;


/// <summary>
/// Achievements settings.
/// </summary>
public class AchievementsSettings
{
	// ID's
	public const int FIRST_STEPS_ID = 4;
	/// <summary>
	/// Ids are neither sorted nor contiguous, and each must keep its exact value; a new achievement
	/// needs a number not used here, or two names would become indistinguishable.
	/// </summary>
	public const int FAST_AND_EASY = 26;
	public const int LIGHTNING = 27;
	public const int PLAYED_TWICE = 34;
	public const int RESULT_IMPROVED = 35;
	public const int I_AM_A_PRO_BABY = 40;
	public const int TWO_SIDED = 38;
	public const int MASTER_OF_LAYERS = 39;
	public const int MASTER_OF_BLUEPRINTS = 17;
	public const int UNSTOPPABLE_HURRICANE = 30;
	public const int ONE_STAR = 31;
	public const int TWO_STARS = 32;
	public const int THREE_STARS = 33;
	public const int REVOLUTIONS = 41;
	public const int MR_AWESOMENESS = 42;
	public const int THAT_WAS_FAST = 28;
	public const int HURRICANE = 29;
	public const int GETTING_THE_HANG_OF_IT = 36;
	public const int GO_PRO = 37;


	// Types ID's
	private int typeLevelpackID;
	private int typeHalfLevelpackID;
	private int typeLevelResultID;
	private int typeAllLevelpacksResultID;
	private int typeGameModesID;
	private int typeEditorID;
	private int typeLevelpackResultID;

	// Settings data
	private float timeForFastAndEasy;
	private float timeForLightning;
	private float timeForImAProBaby;
	private float minutesForUnstoppableHurricane;
	private float minutesForHurricane;
	private float minutesForThatWasFast;


	/// <summary>
	/// Initializes a new instance of the <see cref="AchievementsSettings"/> class.
	/// </summary>
	public AchievementsSettings()
	{
		// Types ID's
		typeLevelpackID				= 1;
		// Type ids run 1 to 7 and no type uses 0, because 0 is what GetAchievementTypeID returns
		// for an unlisted type.
		typeHalfLevelpackID			= 2;
		typeLevelResultID			= 3;
		typeAllLevelpacksResultID	= 4;
		typeGameModesID				= 5;
		typeEditorID				= 6;
		typeLevelpackResultID		= 7;


		// Time
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			// Only the standalone Mac player gets these longer limits, roughly double the others:
			// Lightning 5.0 against 2.0, Unstoppable Hurricane 60 minutes against 35. The editor
			// on a Mac reports OSXEditor and takes the other branch.
			timeForFastAndEasy = 10.0f;
			timeForLightning = 5.0f;
			timeForImAProBaby = 25.0f;
			minutesForUnstoppableHurricane = 60.0f;
			minutesForThatWasFast = 20.0f;
			minutesForHurricane = 10.0f;
		}
		else
		{
			// Every other platform, the editors included, uses these tighter limits.
			timeForFastAndEasy = 5.0f;	
			timeForLightning = 2.0f;
			timeForImAProBaby = 10.0f;
			minutesForUnstoppableHurricane = 35.0f;
			minutesForHurricane = 5.0f;
			minutesForThatWasFast = 10.0f;
		}
	}


	/// <summary>
	/// Gets the achievement type ID.
	/// </summary>
	/// <returns>The achievement type ID.</returns>
	/// <param name="type">Type.</param>
	public int GetAchievementTypeID(AchievementsSettingsTypes type)
	{
		switch(type)
		{
		case AchievementsSettingsTypes.Levelpacks:
			return typeLevelpackID;

		case AchievementsSettingsTypes.HalfLevelpacks:
			return typeHalfLevelpackID;

		case AchievementsSettingsTypes.LevelResult:
			return typeLevelResultID;

		case AchievementsSettingsTypes.AllLevelpacksResult:
			return typeAllLevelpacksResultID;

		case AchievementsSettingsTypes.GameModes:
			return typeGameModesID;

		case AchievementsSettingsTypes.Editor:
			return typeEditorID;

		case AchievementsSettingsTypes.LevelpackResult:
			return typeLevelpackResultID;

		default:
			// An unlisted type yields 0. This is never a real type id, so callers can tell an
			// unmapped type from a real one.
			return 0;
		}
	}


	/// <summary>
	/// Gets the completion time for fast and easy.
	/// </summary>
	/// <returns>The completion time for fast and easy.</returns>
	public float GetCompletionTimeForFastAndEasy()
	{
		return timeForFastAndEasy;
	}


	/// <summary>
	/// Gets the completion time for lightning.
	/// </summary>
	/// <returns>The completion time for lightning.</returns>
	public float GetCompletionTimeForLightning()
	{
		return timeForLightning;
	}


	/// <summary>
	/// Gets the completion time for im A pro baby.
	/// </summary>
	/// <returns>The completion time for im A pro baby.</returns>
	public float GetCompletionTimeForImAProBaby()
	{
		return timeForImAProBaby;
	}


	/// <summary>
	/// Gets minutes for unstoppable hurricane.
	/// </summary>
	/// <returns>The minutes for unstoppable hurricane.</returns>
	public float GetMinutesForUnstoppableHurricane()
	{
		return minutesForUnstoppableHurricane;
	}


	/// <summary>
	/// Gets the minutes for hurricane.
	/// </summary>
	/// <returns>The minutes for hurricane.</returns>
	public float GetMinutesForHurricane()
	{
		return minutesForHurricane;
	}


	/// <summary>
	/// Gets the minutes for that was fast.
	/// </summary>
	/// <returns>The minutes for that was fast.</returns>
	public float GetMinutesForThatWasFast()
	{
		return minutesForThatWasFast;
	}


	#region Public members

	private static AchievementsSettings instance;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static AchievementsSettings Instance
	{
		get
		{
			// Built on first access. The platform check runs then, and the limits stay fixed for
			// the rest of the session.
			if (instance == null)
			{
				instance = new AchievementsSettings();
			}
			return instance;
		}
	}
	
	#endregion
}
