using UnityEngine;


/// <summary>
/// Trophies settings.
/// </summary>
public class TrophiesSettings
{
	private int allPackTrophyID;
	private int facebookTrophyID;
	private int recommendationTrophyID;


	/// <summary>
	/// Initializes a new instance of the <see cref="TrophiesSettings"/> class.
	/// </summary>
	public TrophiesSettings()
	{
		// Trophy ids are sparse (1, 5, 11) and set per instance rather than as constants, so they
		// are reached only through Instance.
		allPackTrophyID = 1;
		facebookTrophyID = 5;
		recommendationTrophyID = 11;
	}


	/// <summary>
	/// Gets the all packs trophy ID.
	/// </summary>
	/// <returns>The all packs trophy ID.</returns>
	public int GetAllPacksTrophyID()
	{
		return allPackTrophyID;
	}


	/// <summary>
	/// Gets the facebook trophy ID.
	/// </summary>
	/// <returns>The facebook trophy ID.</returns>
	public int GetFacebookTrophyID()
	{
		return facebookTrophyID;
	}


	/// <summary>
	/// Gets the recommendation trophy ID.
	/// </summary>
	/// <returns>The recommendation trophy ID.</returns>
	public int GetRecommendationTrophyID()
	{
		return recommendationTrophyID;
	}


	#region Public members
	
	private static TrophiesSettings instance;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static TrophiesSettings Instance
	{
		get
		{
			// Created lazily on first access. Every caller shares the same ids after that.
			if (instance == null)
			{
				instance = new TrophiesSettings();
			}
			return instance;
		}
	}
	
	#endregion
}
