using UnityEngine;


/// <summary>
/// Global settings.
/// </summary>
public class GlobalSettings
{
	private string databaseFilename;
	private string saveDataFilename;

	private ResourceType levelsSource;

	// Rate me (hard parameters that cannot be setup on the inspector)
	private int completedLevelsNumberForRateMePopup;
	
	// Pro mode steps ID
	private int proModeTutorialStepID;

	// Leaderboards
	private int globalLeaderboardID;

	// Solutions
	private int smallSolutionsPackValue;
	private int bigSolutionsPackValue;


	/// <summary>
	/// Initializes a new instance of the <see cref="GlobalSettings"/> class.
	/// </summary>
	public GlobalSettings()
	{
		// The save file name is the same for every store, unlike the database file chosen per
		// build below.
		saveDataFilename = "playerdata_dev002.dat";

		levelsSource = ResourceType.StreamingAssetsFolder;



		// Rate me data
		completedLevelsNumberForRateMePopup = 15;

		
		// Solutions
		smallSolutionsPackValue = 5;
		// Small and big packs are worth 5 and 15.
		bigSolutionsPackValue = 15;
		

		// Tutorials
		proModeTutorialStepID = 4;
		
		
		// Leaderboards
		globalLeaderboardID = 1;
		
		// This reads BuildSettings.Instance, so building GlobalSettings first also builds
		// BuildSettings and runs its manager setup.
		switch(BuildSettings.Instance.GetBuildType())
		{
			
		case BuildType.AmazonPaid:
			databaseFilename = "GameData_Amazon.db";
			break;
			
		case BuildType.MacAppStorePaid:
			databaseFilename = "GameData_Mac.db";
			break;
			
		case BuildType.GooglePlayPaid:
			databaseFilename = "GameData_GooglePlay.db";
			break;
			
		// The default covers the Windows build and any build type not listed.
		default:
			databaseFilename = "GameData.db";
			break;
		}
	}


	/// <summary>
	/// Gets the levels source.
	/// </summary>
	/// <returns>The level sourceurce.</returns>
	public ResourceType GetLevelsSource()
	{
		return levelsSource;
	}



	/// <summary>
	/// Gets the database filename.
	/// </summary>
	/// <returns>The database filename.</returns>
	public string GetPlayerSaveDataFilename()
	{
		return saveDataFilename;
	}


	/// <summary>
	/// Gets the database filename.
	/// </summary>
	/// <returns>The database filename.</returns>
	public string GetGameDataDatabaseFilename()
	{
		return databaseFilename;
	}


	/// <summary>
	/// Gets the completed levels numbers for rate me pop-up message.
	/// </summary>
	/// <returns>The completed levels numbers for rate me popup.</returns>
	public int GetCompletedLevelsNumbersForRateMePopup()
	{
		return completedLevelsNumberForRateMePopup;
	}


	/// <summary>
	/// Gets the build number string.
	/// </summary>
	/// <returns>The build number string.</returns>
	public string GetBuildNumberString()
	{
		// Returns the constant "0", independent of BuildSettings.GetBuildNumber.
		return "0";
	}


	/// <summary>
	/// Gets the small solutions pack value.
	/// </summary>
	/// <returns>The small solutions pack value.</returns>
	public int GetSmallSolutionsPackValue()
	{
		return smallSolutionsPackValue;
	}


	/// <summary>
	/// Gets the big solutions pack value.
	/// </summary>
	/// <returns>The big solutions pack value.</returns>
	public int GetBigSolutionsPackValue()
	{
		return bigSolutionsPackValue;
	}


	/// <summary>
	/// Gets the pro mode tutorial step ID.
	/// </summary>
	/// <returns>The pro mode tutorial step ID.</returns>
	public int GetProModeTutorialStepID()
	{
		return proModeTutorialStepID;
	}
	
	
	/// <summary>
	/// Gets the total leaderboards ID.
	/// </summary>
	/// <returns>The total leaderboards ID.</returns>
	public int GetTotalLeaderboardsID()
	{
		return globalLeaderboardID;
	}


	#region Public members

	private static GlobalSettings instance;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static GlobalSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GlobalSettings();
			}
			return instance;
		}
	}

	#endregion
}
