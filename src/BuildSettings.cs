using System;
using UnityEngine;


/// <summary>
/// Build settings.
/// </summary>
public class BuildSettings
{
	#region Attributes

	// Build type
	private BuildType			buildType;
	private MonetizationType	monetization;
	private bool				solutionsEnabled;
	
	// Version
	private string	version;
	private int		buildNumber;

	// Project ID
	private string	bundleID;

	// URL's
	private string	appURL;
	private string	moreGamesURL;
	private string	rateMeURL;
	
	// Flurry
	private string	flurryID;

	// Google Play validation
	private string	googlePublicKey;
	/// <summary>
	/// These are static, so reading them neither builds the instance nor runs the manager setup in
	/// the constructor.
	/// </summary>
	public static string googlePublicKeyOBTARO = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	public static string googlePublicKeyTortavel = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	#endregion



	/// <summary>
	/// Initializes a new instance of the <see cref="BuildSettings"/> class.
	/// </summary>
	public BuildSettings()
	{
		// Build type
		buildType = BuildType.GooglePlayPaid;
		monetization = MonetizationType.PaidApp;
		solutionsEnabled = true;
		
		// Version
		buildNumber = 1020;
		// Every named store case below overwrites version, so "1.0.1" survives only in the default
		// branch. buildNumber is shared by all stores.
		version = "1.0.1";


		// buildType is fixed above, so only the GooglePlayPaid case runs. Picking another store
		// means changing that assignment.
		switch(buildType)
		{
		case BuildType.AmazonPaid:
			version = "1.0";
			// Each case also selects the purchase, achievement and analytics back ends on their
			// managers. Building this instance is what configures them.
			IAPManager.Instance.SetAPI(IAPsAPIType.AmazongIAPs);
			AchievementsManager.Instance.SetAPI(AchievementsAPI.AmazonGameCircle);
			AnalyticsManager.Instance.SetAPI(AnalyticsAPI.Flurry);

			bundleID = "com.TalbeVel.Blueprint3DHD";
			// appURL and rateMeURL are built from bundleID, so bundleID has to be assigned before
			// them.
			appURL = string.Format("http://www.amazon.com/gp/mas/dl/android?p={0}", bundleID);
			moreGamesURL = "http://www.amazon.com/gp/mas/dl/android?s=com.TalbeVel";
			rateMeURL = string.Format("http://www.amazon.com/gp/mas/dl/android?p={0}", bundleID);
			flurryID = "YOUR_FLURRY_API_KEY";
			break;
			
		case BuildType.GooglePlayPaid:
			version = "1.0.4";
			IAPManager.Instance.SetAPI(IAPsAPIType.GooglePlayIAPs);
			AchievementsManager.Instance.SetAPI(AchievementsAPI.GooglePlayGameServicesAndroid);
			AnalyticsManager.Instance.SetAPI(AnalyticsAPI.Flurry);
			// This is the only build that configures ads, with PlayHaven as its only ads API.
			AdsManager.Instance.SetAPIs(new AdsAPI[] { AdsAPI.PlayHaven });

			bundleID = "com.TalbeVel.Blueprint3DHD";
			appURL = "https://play.google.com/store/apps/details?id=" + bundleID;
			moreGamesURL = "http://www.google.com";
			rateMeURL = "https://play.google.com/store/apps/details?id=" + bundleID;
			flurryID = "YOUR_FLURRY_API_KEY";

			// googlePublicKey is assigned only here, so in every other build GetGooglePublicKey
			// returns null.
			googlePublicKey = googlePublicKeyOBTARO;
			break;
			
		case BuildType.MacAppStorePaid:
			version = "1.0.1";
			IAPManager.Instance.SetAPI(IAPsAPIType.AppleStoreKitMac);
			AchievementsManager.Instance.SetAPI(AchievementsAPI.AppleGameCenterMac);
			AnalyticsManager.Instance.SetAPI(AnalyticsAPI.Generic);
			
			bundleID = "com.TalbeVel.Blueprint3DHX";
			appURL = "https://itunes.apple.com/app/idYOUR_APP_STORE_ID";
			moreGamesURL = "https://itunes.apple.com/artist/obtaro-entertainment/idYOUR_ARTIST_ID?mt=12";
			rateMeURL = "https://itunes.apple.com/app/idYOUR_APP_STORE_ID";
			// Every case assigns flurryID, so it is never null. "NONE" is a literal value, not an
			// absent one.
			flurryID = "NONE";
			break;
			
		case BuildType.WindowsBribeRix:
			version = "1.0.1";
			IAPManager.Instance.SetAPI(IAPsAPIType.Generic);
			AchievementsManager.Instance.SetAPI(AchievementsAPI.Generic);
			AnalyticsManager.Instance.SetAPI(AnalyticsAPI.Generic);
			
			// This case and the default never assign bundleID, so GetBundleID returns null for
			// them.
			appURL = "http://www.google.com";
			moreGamesURL = "http://www.google.com";
			rateMeURL = "http://www.google.com";
			flurryID = "NONE";
			break;
			
		default:
			IAPManager.Instance.SetAPI(IAPsAPIType.Generic);
			AchievementsManager.Instance.SetAPI(AchievementsAPI.Generic);
			AnalyticsManager.Instance.SetAPI(AnalyticsAPI.Flurry);
			
			appURL = "http://www.google.com";
			moreGamesURL = "http://www.google.com";
			rateMeURL = "http://www.google.com";
			flurryID = "NONE";
			break;
		}
	}


	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize()
	{
	}


	/// <summary>
	/// Determines whether this instance is paid app.
	/// </summary>
	/// <returns><c>true</c> if this instance is paid app; otherwise, <c>false</c>.</returns>
	public bool IsPaidApp()
	{
		return monetization == MonetizationType.PaidApp;
	}


	/// <summary>
	/// Gets the type of the build.
	/// </summary>
	/// <returns>The build type.</returns>
	public BuildType GetBuildType()
	{
		return buildType;
	}


	/// <summary>
	/// Determines whether this instance is free to play app.
	/// </summary>
	/// <returns><c>true</c> if this instance is free to play app; otherwise, <c>false</c>.</returns>
	public bool IsFreeToPlayApp()
	{
		return monetization == MonetizationType.FreeToPlay;
	}


	/// <summary>
	/// Ares the solutions enabled.
	/// </summary>
	/// <returns><c>true</c>, if solutions enabled was ared, <c>false</c> otherwise.</returns>
	public bool AreSolutionsEnabled()
	{
		return solutionsEnabled;
	}


	/// <summary>
	/// Gets the version string.
	/// </summary>
	/// <returns>The version string.</returns>
	public string GetVersionString()
	{
		return version;
	}


	/// <summary>
	/// Gets the build number.
	/// </summary>
	/// <returns>The build number.</returns>
	public int GetBuildNumber()
	{
		return buildNumber;
	}


	/// <summary>
	/// Gets the full version string.
	/// </summary>
	/// <returns>The full version string.</returns>
	public string GetFullVersionString()
	{
		// Example: version "1.0.4" with build 1020 gives "v1.0.4 (1020)".
		return string.Format("v{0} ({1})", GetVersionString(), GetBuildNumber());
	}


	/// <summary>
	/// Gets the app URL.
	/// </summary>
	/// <returns>The app UR.</returns>
	public string GetAppURL()
	{
		return appURL;
	}


	/// <summary>
	/// Gets the bundle ID.
	/// </summary>
	/// <returns>The bundle I.</returns>
	public string GetBundleID()
	{
		return bundleID;
	}


	/// <summary>
	/// Gets the more games URL.
	/// </summary>
	/// <returns>The more games UR.</returns>
	public string GetMoreGamesURL()
	{
		return moreGamesURL;
	}


	/// <summary>
	/// Gets the rate me URL.
	/// </summary>
	/// <returns>The rate me UR.</returns>
	public string GetRateMeURL()
	{
		return rateMeURL;
	}


	/// <summary>
	/// Gets the flurry I.
	/// </summary>
	/// <returns>The flurry I.</returns>
	public string GetFlurryID()
	{
		return flurryID;
	}


	/// <summary>
	/// Gets the public key.
	/// </summary>
	/// <returns>The public key.</returns>
	public string GetGooglePublicKey()
	{
		return googlePublicKey;
	}


	#region Public members

	private static BuildSettings instance;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static BuildSettings Instance
	{
		get
		{
			if (instance == null)
			{
				// The constructor changes other managers, so that setup happens on the first read
				// of Instance.
				instance = new BuildSettings();
			}
			return instance;
		}
	}

	#endregion

}
