using UnityEngine;

public class MainSceneGUI : SceneEngine
{
	public UIRoot 								ngui = null;

	public IAPSelectPopup 						iapSelectPopupPrefab = null;
	public IAPSuccessPopup 						iapSuccessPopupPrefab = null;
	public IAPFailedPopup 						iapFailedPopupPrefab = null;
	public IAPDisabledPopup						iapDisabledPopupPrefab = null;
	public IAPProcessingPopup					iapProcessingPopupPrefab = null;
	public GameQuitPopup 						gameQuitPopupPrefab = null;

	public UILabel	copyrightsLabel 			= null;
	
	void Awake()
	{
		// Running this in Awake refreshes player data before Start runs on the scene's components.
		PlayerDataManager.Instance.Update();
	}
	
	void Start()
	{
		// Without the UI root nothing else in Start runs, including listener setup and API
		// initialization.
		if(ngui == null) { Debug.LogError("Link to NGUI not set!"); return; }

		// Play music
		MusicData musicTrackInMenu = GameDataManager.Instance.GetMusicThatPlaysInMenu();

		// Skipping when music is already playing keeps a running track from restarting.
		if(musicTrackInMenu != null && !BPAudioManager.Instance.IsMusicPlaying())
		{
			BPAudioManager.Instance.PlayMusic(musicTrackInMenu.GetFilename());
		}

		// Localize NGUI labels
		LocalizationManager.Instance.LocalizeNGUI();

		// Update copyrights label
		if(copyrightsLabel != null)
		{
			copyrightsLabel.text = copyrightsLabel.text + ", " + BuildSettings.Instance.GetFullVersionString();
		}

		// Create listeners for buttons
		CreateEventsListeners();

		// Init APIs
		AchievementsManager.Instance.InitAPI();

		AnalyticsManager.Instance.InitAPI();

		AdsManager.Instance.InitAPI();

		AnalyticsManager.Instance.Log.MainMenu.LogOpenScreenEvent();
	}

	void OnDestroy()
	{
		// Unsubscribes from the IAPManager singleton so its events don't call into this scene
		// object after it is destroyed.
		RemoveEventsListeners();
	}

	#region Important methods
	public void PlayButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.MainMenu.LogPlayButtonClick();

		ScenesManager.Instance.ShowLevelpackSelectionScene(1);
	}

	public void QuitButtonClick(GameObject button)
	{
		// Closes any popup already open before the quit popup appears.
		GlobalPopupManager.Instance.HideCurrentPopup();
		GlobalPopupManager.Instance.ShowPopup(gameQuitPopupPrefab, ngui);
	}

	public void TrophiesButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.MainMenu.LogTrophiesButtonClick();

		ScenesManager.Instance.ShowTrophiesScene();
	}

	public void AchievementsButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.MainMenu.LogAchievementsButtonClick();

		AchievementsManager.Instance.OpenAchievementsList();
	}

	public void LeaderboardsButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.MainMenu.LogLeaderboardsButtonClick();

		AchievementsManager.Instance.OpenLeaderboardsList();
	}

	public void OptionsButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.MainMenu.LogOptionsButtonClick();

		ScenesManager.Instance.ShowOptionsScene();
	}

	public void FacebookButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.MainMenu.LogFacebookButtonClick();

		Application.OpenURL("http://www.facebook.com/example-page");
		// The trophy unlocks as soon as the page is requested.
		PlayerDataManager.Instance.UnlockTrophyWithID(TrophiesSettings.Instance.GetFacebookTrophyID());
	}

	public void SolutionsButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.IAP.LogBuySolutionsFromMenuButtonClick();

		// The as cast yields null when the result is not an IAPSelectPopup, and the Unity bool
		// check also rejects a destroyed object; in either case no listener is added.
		IAPSelectPopup popup = GlobalPopupManager.Instance.ShowPopup(iapSelectPopupPrefab, ngui) as IAPSelectPopup;

		// Set listener for selection event
		if(popup)
		{
			popup.RegisterWithScreen(IAPSelectPopupScreen.MainMenu);
			popup.itemSelected += ItemSelectedForPurchaseFromPopup;
		}
	}

	public void MacAppStoreButtonClick(GameObject button)
	{
		Application.OpenURL("https://itunes.apple.com/us/app/blueprint-3d/id456244246?mt=8");
		Application.OpenURL("https://itunes.apple.com/us/app/blueprint-3d-hd/id456245230?mt=8");
	}

	public void GooglePlayGameServicesButtonClick(GameObject button)
	{
		AchievementsManager.Instance.LoginUser();
	}

	/// <summary>
	/// Unsubscribes first, so each popup triggers at most one purchase through this handler.
	/// </summary>
	void ItemSelectedForPurchaseFromPopup(IAPSelectPopup popup, IAPs itemSelected)
	{
		// Delete listener for event
		popup.itemSelected -= ItemSelectedForPurchaseFromPopup;

		IAPManager.Instance.Purchase(itemSelected);
	}

	void InAppPurchaseProcessingStarted()
	{
		GlobalPopupManager.Instance.ShowPopup(iapProcessingPopupPrefab, ngui);
	}

	void InAppPurchaseProcessingFinished()
	{
		GlobalPopupManager.Instance.HideCurrentPopup();
	}

	/// <summary>
	/// Success shows its popup and credits solutions; Failed and Disabled only show their popups,
	/// and any other result shows nothing.
	/// </summary>
	void InAppPurchaseFinished(IAPs item, IAPResult result)
	{
		switch(result)
		{
			case IAPResult.Success:
				GlobalPopupManager.Instance.ShowPopup(iapSuccessPopupPrefab, ngui);

				// Add points to user account
				AddPurchasedSolutionPoints(item);
			break;
			case IAPResult.Failed:
				GlobalPopupManager.Instance.ShowPopup(iapFailedPopupPrefab, ngui);
			break;
			case IAPResult.Disabled:
				GlobalPopupManager.Instance.ShowPopup(iapDisabledPopupPrefab, ngui);
			break;
		}
	}

	/// <summary>
	/// Adds the configured solution count for the small or big pack; any other item adds nothing.
	/// </summary>
	void AddPurchasedSolutionPoints(IAPs item)
	{
		switch(item)
		{
			case IAPs.SmallSolutionsPack:
				PlayerDataManager.Instance.AddSolutions(GlobalSettings.Instance.GetSmallSolutionsPackValue());
			break;
			case IAPs.BigSolutionsPack:
				PlayerDataManager.Instance.AddSolutions(GlobalSettings.Instance.GetBigSolutionsPackValue());
			break;
			default:
			break;
		}
	}
	#endregion

	#region Events listeners creating/removing methods
	/// <summary>
	/// These three handlers must match RemoveEventsListeners one for one, or the singleton keeps
	/// references to this object.
	/// </summary>
	void CreateEventsListeners()
	{
		// IAP
		IAPManager.Instance.processingStarted += InAppPurchaseProcessingStarted;
		IAPManager.Instance.processingFinished += InAppPurchaseProcessingFinished;
		IAPManager.Instance.purchaseResult += InAppPurchaseFinished;
	}
	
	void RemoveEventsListeners()
	{
		// IAP
		IAPManager.Instance.processingStarted -= InAppPurchaseProcessingStarted;
		IAPManager.Instance.processingFinished -= InAppPurchaseProcessingFinished;
		IAPManager.Instance.purchaseResult -= InAppPurchaseFinished;
	}
	#endregion
}
