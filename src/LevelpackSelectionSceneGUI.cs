/*
 * Builds and drives the level pack selection screen. Start validates the inspector references and
 * fills a paged container with a leading more-games card, one thumbnail per level pack from the
 * data manager and a trailing more-levels card. It then opens the page holding the pack from the
 * scene navigation data, adds one dot button per page and wires events. Clicks arrive by name
 * through UIButtonMessage components targeting this object. A thumbnail click opens one detail
 * card over the pages and blocks scrolling until it closes. The touch controller's drag events
 * store the horizontal drag distance, which click handlers use to ignore taps that end a swipe.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelpackSelectionSceneGUI : SceneEngine
{
	/// <summary>
	/// Horizontal drag, in the units of the drag event's distance.x, at or beyond which a thumbnail
	/// or special-card click is ignored; for example, a drag of -60 cancels the click and a drag of
	/// 30 lets it through.
	/// </summary>
	private const float dragDistanceForClickIgnore = 50f;

	/// <summary>
	/// Horizontal gap between the centers of adjacent page dot buttons in
	/// CreatePagesDotsNavigationPanel.
	/// </summary>
	public int pageButtonsSpace = 36;

	public UIRoot ngui		= null;

	public GUIPagesContainer		pagesContainer			= null;
	public GUIPagesTouchNavigation	touchNavigationController = null;
	public GUIPageNavigationButton 	previousPageButton 		= null;
	public GUIPageNavigationButton 	nextPageButton 			= null;
	public GameObject				pagesNavigationContainer = null;
		
	public GameObject				thumbnailPrefab 		= null;
	public GUILevelPackPageButton	pageButtonPrefab 		= null;
	public ThumbnailsGridSettings	thumbnailsGridSettings	= null;
	
	public GUILevelPackCard			levelpackCardPrefab		= null;
	public GUILevelPackCard			moreGamesCardPrefab		= null;
	public GUILevelPackCard			moreLevelsCardPrefab	= null;
	public UIPanel 					levelpackInfoPanel 		= null;
	public GlobalPopup 				rateMePopupPrefab 		= null;

	/// <summary>
	/// The detail card now shown, or null. Non-null means a card is open and scrolling is blocked,
	/// and further thumbnail clicks are ignored until it closes.
	/// </summary>
	GUILevelPackCard												levelpackInfoCard = null;
	/// <summary>
	/// Last horizontal drag distance from the touch controller, reset to zero when a drag starts;
	/// the click handlers read it to tell taps from swipes.
	/// </summary>
	float 															dragDistance = 0;

	void Start()
	{
		// Any missing required reference stops the whole setup, so no cards, dots or listeners are
		// created.
		if(CheckForErrors())
		{
			return;
		}

		// Get level pack name included in the scene navigation structure
		SMLevelpackData aSMLevelpackData = ScenesManager.Instance.GetLevelpackData();

		// Set up game mode selection switch
		GUIGameModeSwitch aGUIGameModeSwitch = ngui.GetComponentInChildren<GUIGameModeSwitch>();
		// The mode switch is optional; when present, it is set to the list position of the
		// player's current game mode.
		if(aGUIGameModeSwitch != null)
		{
			aGUIGameModeSwitch.SelectItemWithIndex(LevelpackSelectionSceneGUI.GetCurrentGameModeIndex());
		}

		// Create cards and thumbnails
		int numberOfPages = CreateCardsAndThumbnails();

		// Navigate to page that displays selected level pack
		pagesContainer.NavigateToPage(pagesContainer.GetPageIndexForObjectWithID(aSMLevelpackData.GetLevelpackID()), false);
		
		// Create pages navigation
		CreatePagesDotsNavigationPanel(numberOfPages);
		
		// Create listeners for buttons
		CreateEventListeners();

		// Update navigation buttons status to move the pages container by right amount
		UpdateNavigationButtonsStatus();
		
		// Localize NGUI labels
		LocalizationManager.Instance.LocalizeNGUI();

		AnalyticsManager.Instance.Log.LevelPacks.LogOpenScreenEvent();
	}

	void OnDestroy()
	{
		// Unsubscribes from the pages container and touch controller so events raised after this
		// object is destroyed don't reach its handlers.
		RemoveEventListeners();
	}

	#region Important methods
	/// <summary>
	/// Checks these seven references in order and returns true at the first missing one, after
	/// logging it; the other inspector fields are not checked here.
	/// </summary>
	bool CheckForErrors()
	{
		if(ngui == null) { Debug.LogError("Link to NGUI not set!"); return true; }
		
		if(previousPageButton == null) 	{ Debug.LogError("No previous page button is set"); return true; }
		if(nextPageButton == null) 		{ Debug.LogError("No next page button is set"); return true; }
		
		if(thumbnailPrefab == null) 	{ Debug.LogError("No thumbnails prefab is set"); return true; }
		if(pagesContainer == null) 		{ Debug.LogError("No pages container is set"); return true; }
		
		if(pageButtonPrefab == null) 	{ Debug.LogError("No page button prefab is set"); return true; }
		if(pagesNavigationContainer == null) { Debug.LogError("No page navigation container is set"); return true; }

		return false;
	}	
	#endregion

	#region Cards & thumbnails creating methods
	/// <summary>
	/// Adds content in display order: the more-games card, the pack thumbnails, then the
	/// more-levels card, after giving the container the main camera and UI root. pagesNumber is
	/// overwritten by each step, so the result is the count returned by the last AddCard.
	/// </summary>
	int CreateCardsAndThumbnails()
	{
		int pagesNumber = 0;

		// Set up pages container with camera and UI root
		pagesContainer.SetupWithCameraAndUIRoot(Camera.main, ngui);

		// Create "more games" cards
		pagesNumber = CreateMoreGamesCard();
		
		// Create and show thumbnails
		pagesNumber = CreateThumbnails();

		// Create "more levels" cards
		pagesNumber = CreateMoreLevelsCard();

		return pagesNumber;
	}

	/// <summary>
	/// Builds the leading more-games card with both a play-button callback and a whole-card
	/// UIButtonMessage, both routed to MoreGamesCardButtonClick, then appends it to the container
	/// and returns the container's result.
	/// </summary>
	int CreateMoreGamesCard()
	{
		// Create instance of card for "more games"
		GUILevelPackCard aGUILevelPackCard = (GUILevelPackCard)Instantiate(moreGamesCardPrefab);
		
		// Set parent
		aGUILevelPackCard.gameObject.transform.parent = pagesContainer.transform;
		
		// Set scale to one
		aGUILevelPackCard.transform.localScale = Vector3.one;

		// Assign texture for card
		aGUILevelPackCard.LoadBackgroundTexture(GetResolutionSwitch().GetImagePath("card_moregames"));

		// Assign callback for card click
		aGUILevelPackCard.CreatePlayButtonCallback(gameObject, "MoreGamesCardButtonClick");

		// Add button to thumbnail
		UIButtonMessage aUIButtonMessage = aGUILevelPackCard.gameObject.AddComponent<UIButtonMessage>();
		aUIButtonMessage.target = gameObject;
		aUIButtonMessage.functionName = "MoreGamesCardButtonClick";

		// Add card to page and return number of pages
		return pagesContainer.AddCard(aGUILevelPackCard);
	}

	/// <summary>
	/// Same as the more-games card but with only the whole-card message, routed to
	/// MoreLevelsCardButtonClick, so it is appended after the thumbnails.
	/// </summary>
	int CreateMoreLevelsCard()
	{
		// Create instance of card for "more levels"
		GUILevelPackCard aGUILevelPackCard = (GUILevelPackCard)Instantiate(moreLevelsCardPrefab);
		
		// Set parent
		aGUILevelPackCard.gameObject.transform.parent = pagesContainer.transform;
		
		// Set scale to one
		aGUILevelPackCard.transform.localScale = Vector3.one;
		
		// Assign texture for card
		aGUILevelPackCard.LoadBackgroundTexture(GetResolutionSwitch().GetImagePath("card_comingsoon"));

		// Add button to thumbnail
		UIButtonMessage aUIButtonMessage = aGUILevelPackCard.gameObject.AddComponent<UIButtonMessage>();
		aUIButtonMessage.target = gameObject;
		aUIButtonMessage.functionName = "MoreLevelsCardButtonClick";

		// Add card to page and return number of pages
		return pagesContainer.AddCard(aGUILevelPackCard);
	}
	
	/// <summary>
	/// Creates one thumbnail per pack from GetAllLevelPacks(false, true). Each shows the title, the
	/// best star total against a maximum of three per level (12 levels give 36) and an icon, and
	/// each is wired to ThumbnailClick. The container lays them all out in one call and returns its
	/// page count.
	/// </summary>
	int CreateThumbnails()
	{
		// Get level packs
		List<LevelPackData> levelPacksData = GameDataManager.Instance.GetAllLevelPacks(false, true);
		List<GUIPageObjectWithID> thumbnailsList = new List<GUIPageObjectWithID>();
		
		foreach (LevelPackData aLevelpackData in levelPacksData)
		{			
			GUILevelPackThumbnail aGUILevelPackThumbnail = ((GameObject)Instantiate(thumbnailPrefab)).GetComponent<GUILevelPackThumbnail>();

			aGUILevelPackThumbnail.gameObject.transform.parent = pagesContainer.transform;

			aGUILevelPackThumbnail.transform.localScale = Vector3.one;

			aGUILevelPackThumbnail.SetTitle(aLevelpackData.GetTitle());

			aGUILevelPackThumbnail.SetStarsStatus(PlayerDataManager.Instance.GetBestTotalStarsNumberForLevelPackWithID(aLevelpackData.GetID()), GameDataManager.Instance.GetTotalLevelsNumberForLevelPackWithID(aLevelpackData.GetID(), true)*3);

			// The icon path comes from the resolution switch, so it names the resolution-specific
			// file; the pack ID is passed along with it.
			aGUILevelPackThumbnail.SetIconFromFile(GetResolutionSwitch().GetImagePath(aLevelpackData.GetThumbnailImage()), aLevelpackData.GetID());

			// Add button to thumbnail
			UIButtonMessage aUIButtonMessage = aGUILevelPackThumbnail.gameObject.AddComponent<UIButtonMessage>();
			aUIButtonMessage.target = gameObject;
			aUIButtonMessage.functionName = "ThumbnailClick";

			// Add thumbnail to list
			thumbnailsList.Add(aGUILevelPackThumbnail);
		}
		
		int numberOfPages = pagesContainer.AddThumbnails(thumbnailsList, thumbnailsGridSettings);
		
		// Only the temporary list is emptied; the thumbnails stay parented under the container.
		thumbnailsList.Clear(); thumbnailsList = null;

		return numberOfPages;
	}	
	#endregion
	
	#region Level pack card showing & hiding methods
	/// <summary>
	/// Opens the detail card for one pack from a given local position and returns at once if a card
	/// is already open, so only one card exists at a time. The card starts at zero scale under the
	/// info panel. It shows completed against total levels, best stars against three per level,
	/// best score and best playtime floored to a whole number. Its play and close buttons route to
	/// CardButtonClick and CardCloseButtonClick.
	/// </summary>
	void CreateAndShowCardForLevelpackFromPosition(int levelpackID, Vector3 startPosition)
	{
		if(IsLevelPackCardCurrentlyDisplayed())
		{
			return;
		}

		GUILevelPackCard aGUILevelPackCard = (GUILevelPackCard)Instantiate(levelpackCardPrefab);
		
		// Set parent
		aGUILevelPackCard.transform.parent = levelpackInfoPanel.transform;

		// Set scale to zero
		aGUILevelPackCard.transform.localScale = Vector3.zero;

		// Set card position (z needs to be set so the card appears over the navigation blocking image)
		aGUILevelPackCard.transform.localPosition = new Vector3(startPosition.x, startPosition.y, -2);
		
		// Set unique ID for future reference
		aGUILevelPackCard.SetID(levelpackID);
		
		// Load level pack data
		LevelPackData aLevelPackData = GameDataManager.Instance.GetLevelPackWithID(levelpackID, true);
		
		// Card background texture (with a resolution specific filename)
		string cardTexturePath = GetResolutionSwitch().GetImagePath(aLevelPackData.GetCardImage());

		// Card icon texture (with a resolution specific filename)
		string cardIconPath = GetResolutionSwitch().GetImagePath(aLevelPackData.GetIconImage());

		// Number of solved levels
		int solvedLevelsNumber = PlayerDataManager.Instance.GetNumberOfLevelsCompletedInLevelPackWithID(aLevelPackData.GetID());

		// Total number of levels
		int totalLevelsNumber = GameDataManager.Instance.GetTotalLevelsNumberForLevelPackWithID(aLevelPackData.GetID(), true);

		// Best total number of stars for this level pack
		int bestTotalStarsNumber = PlayerDataManager.Instance.GetBestTotalStarsNumberForLevelPackWithID(aLevelPackData.GetID());

		// Maximum number of stars
		int maximumTotalStarsNumber = 3*GameDataManager.Instance.GetTotalLevelsNumberForLevelPackWithID(aLevelPackData.GetID(), true);

		// Best score for this level pack
		int bestScore = PlayerDataManager.Instance.GetBestTotalScoreForLevelPackWithID(aLevelPackData.GetID());

		// Best total playtime for this level pack
		int bestTotalPlaytime = Mathf.FloorToInt(PlayerDataManager.Instance.GetBestTotalPlaytimeForLevelPackWithID(aLevelPackData.GetID()));

		// Set all values on the card
		aGUILevelPackCard.InitWithValues(aLevelPackData.GetTitle(),
										 cardTexturePath,
		                                 cardIconPath,
		                                 aLevelPackData.GetColor(),
		                                 solvedLevelsNumber,
		                                 totalLevelsNumber,
		                                 bestTotalStarsNumber,
		                                 maximumTotalStarsNumber,
		                                 bestTotalPlaytime,
		                                 bestScore);

		
		// Assign callback for card click
		aGUILevelPackCard.CreatePlayButtonCallback(gameObject, "CardButtonClick");

		// Assign callback for card close button click
		aGUILevelPackCard.CreateCloseButtonCallback(gameObject, "CardCloseButtonClick");

		// Show card
		aGUILevelPackCard.Show();
		
		// Storing the card marks it as open for IsLevelPackCardCurrentlyDisplayed, which blocks
		// further thumbnail clicks until HideAndRemoveCard clears it.
		levelpackInfoCard = aGUILevelPackCard;

		// Block scrolling
		pagesContainer.BlockScrolling();
	}
	
	/// <summary>
	/// Closes the open card if there is one: asks it to hide, drops the reference at once so a new
	/// card can be opened, and unblocks scrolling. It does nothing when no card is open.
	/// </summary>
	void HideAndRemoveCard()
	{
		if(!IsLevelPackCardCurrentlyDisplayed())
		{
			return;
		}

		// Hide card
		levelpackInfoCard.Hide();
		
		levelpackInfoCard = null;	// The object will be removed when it's hidden

		// Unblock scrolling
		pagesContainer.UnblockScrolling();
	}	

	bool IsLevelPackCardCurrentlyDisplayed()
	{
		return (levelpackInfoCard != null);
	}
	#endregion

	#region Pages navigation
	/// <summary>
	/// Creates numberOfPages dot buttons centered on the container's origin with x = space*i -
	/// space*(n-1)/2; with 3 pages and space 36 they sit at -36, 0 and 36. Each stores its page
	/// index and sends PageButtonClick, and zero pages creates none.
	/// </summary>
	void CreatePagesDotsNavigationPanel(int numberOfPages)
	{
		for(int i=0; i<numberOfPages; i++)
		{
			// Create an instance of page button
			GUILevelPackPageButton aGUILevelPackPageButton = (GUILevelPackPageButton)Instantiate(pageButtonPrefab);

			// Assign proper parent, scale, and layout
			aGUILevelPackPageButton.gameObject.transform.parent = pagesNavigationContainer.transform;
			aGUILevelPackPageButton.transform.localScale = Vector3.one;
			aGUILevelPackPageButton.transform.localPosition = Vector3.right * pageButtonsSpace*i + Vector3.left * pageButtonsSpace*(numberOfPages-1)*0.5f;
			aGUILevelPackPageButton.pageIndex = i;		

			// Add button to thumbnail
			UIButtonMessage aUIButtonMessage = aGUILevelPackPageButton.gameObject.AddComponent<UIButtonMessage>();
			aUIButtonMessage.target = gameObject;
			aUIButtonMessage.functionName = "PageButtonClick";
		}
	}

	/// <summary>
	/// Shows or hides the previous and next buttons by whether the current page is first or last,
	/// then marks the dot whose position among the container's children equals the current page
	/// index. This pairing relies on the children being found in creation order. Start calls this
	/// directly because its opening NavigateToPage runs before PageChanged is subscribed.
	/// </summary>
	void UpdateNavigationButtonsStatus()
	{
		// Previous page
		if(pagesContainer.IsCurrentPageFirst() == true)
		{
			previousPageButton.Hide();
		}
		else
		{
			previousPageButton.Show();
		}

		// Next page
		if(pagesContainer.IsCurrentPageLast() == true)
		{
			nextPageButton.Hide();
		}
		else
		{
			nextPageButton.Show();
		}

		// Update pages container navigation pages
		int pageCounter = 0;

		foreach(GUILevelPackPageButton aGUILevelPackPageButton in pagesNavigationContainer.GetComponentsInChildren<GUILevelPackPageButton>())
		{
			if(pageCounter == pagesContainer.GetCurrentPageIndex())
			{
				aGUILevelPackPageButton.MarkAsCurrent();
			}
			else
			{
				aGUILevelPackPageButton.MarkAsNotCurrent();
			}

			pageCounter++;
		}
	}	
	#endregion

	#region Buttons callbacks
	void BackButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.LevelPacks.LogBackButtonClick();

		ScenesManager.Instance.ShowMainMenuScene();
	}

	void GameModeButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.LevelPacks.LogGameModeButtonClick();

		ScenesManager.Instance.ShowGameModeSelectionScene();
	}

	/// <summary>
	/// Unlocks the recommendation trophy first, then builds a localized subject and body and opens
	/// the email composer with an empty recipient.
	/// </summary>
	void ShareButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.LevelPacks.LogShareButtonClick();
		PlayerDataManager.Instance.UnlockTrophyWithID(TrophiesSettings.Instance.GetRecommendationTrophyID());
		
		// Generate email content
		// Localized subject
		string anEmailSubject = LocalizationManager.Instance.Get("EMAIL_RECOMMEND_SUBJECT", LocalizationPages.Emails);
		
		// Localized body
		string anEmailBody = "%message%";
		
		string appURL = BuildSettings.Instance.GetAppURL();
		// Static elements
		anEmailBody = anEmailBody.Replace("%applink%", appURL);
		anEmailBody = anEmailBody.Replace("%appicon%", LocalizationManager.Instance.Get("EMAIL_RECOMMEND_APP_ICON_URL", LocalizationPages.Emails));
		anEmailBody = anEmailBody.Replace("%screen_height%", "160");
		anEmailBody = anEmailBody.Replace("%screen01%", LocalizationManager.Instance.Get("EMAIL_RECOMMEND_SCREENSHOT_01", LocalizationPages.Emails));
		anEmailBody = anEmailBody.Replace("%screen02%", LocalizationManager.Instance.Get("EMAIL_RECOMMEND_SCREENSHOT_02", LocalizationPages.Emails));
		anEmailBody = anEmailBody.Replace("%screen03%", LocalizationManager.Instance.Get("EMAIL_RECOMMEND_SCREENSHOT_03", LocalizationPages.Emails));
		anEmailBody = anEmailBody.Replace("%screen04%", LocalizationManager.Instance.Get("EMAIL_RECOMMEND_SCREENSHOT_04", LocalizationPages.Emails));
		
		// Dynamic elements
		string esPersonalQuoteTemplate;
		
		// Each of three paid build types has its own localized quote template; any other build
		// gets an empty template, which formats to an empty quote.
		if(BuildSettings.Instance.GetBuildType()==BuildType.AmazonPaid)
		{		
			esPersonalQuoteTemplate = LocalizationManager.Instance.Get("EMAIL_RECOMMEND_TEXT_AMAZON", LocalizationPages.Emails);
		}
		else if(BuildSettings.Instance.GetBuildType()==BuildType.MacAppStorePaid)
		{
			esPersonalQuoteTemplate = LocalizationManager.Instance.Get("EMAIL_RECOMMEND_TEXT_MAC_APP_STORE", LocalizationPages.Emails);
		}
		else if(BuildSettings.Instance.GetBuildType()==BuildType.GooglePlayPaid)
		{
			esPersonalQuoteTemplate = LocalizationManager.Instance.Get("EMAIL_RECOMMEND_TEXT_GOOGLE", LocalizationPages.Emails);
		}
		else
		{
			esPersonalQuoteTemplate = string.Empty;
		}
		
		// The template may use {0} for the app URL and {1} for the player's best total score
		// across all packs.
		string esPersonalQuote = string.Format(esPersonalQuoteTemplate, appURL, PlayerDataManager.Instance.GetBestTotalScoreForAllLevelPacks());
		
		anEmailBody = anEmailBody.Replace("%message%", esPersonalQuote);

		EtceteraAndroid.showEmailComposer(string.Empty, anEmailSubject, anEmailBody, true);
	}

	void PreviousPageButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.LevelPacks.LogPreviousPackButtonClick();

		pagesContainer.PreviousPage();
	}

	void NextPageButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.LevelPacks.LogNextPackButtonClick();

		pagesContainer.NextPage();
	}

	/// <summary>
	/// Reads the page index stored on the clicked dot and navigates there; clicks from objects
	/// without a page button component are ignored.
	/// </summary>
	void PageButtonClick(GameObject button)
	{
		GUILevelPackPageButton aGUILevelPackPageButton = button.GetComponent<GUILevelPackPageButton>();
		
		if(aGUILevelPackPageButton == null)
		{
			return;
		}

		// Navigate to controller page
		pagesContainer.NavigateToPage(aGUILevelPackPageButton.pageIndex, true);
	}

	/// <summary>
	/// Ignores the tap if the last drag reached 50 units either way. Otherwise it opens the card
	/// from the thumbnail's local position plus its parent's local position, so the start point
	/// includes the parent's offset.
	/// </summary>
	void ThumbnailClick(GameObject button)
	{
		// Ignore click if user has dragged too much
		if(Mathf.Abs(dragDistance) >= dragDistanceForClickIgnore)
		{
			return;
		}
		
		GUILevelPackThumbnail aGUILevelPackThumbnail = button.GetComponent<GUILevelPackThumbnail>();

		if(aGUILevelPackThumbnail != null)
		{
			CreateAndShowCardForLevelpackFromPosition(aGUILevelPackThumbnail.GetLevelpackID(), aGUILevelPackThumbnail.transform.localPosition + aGUILevelPackThumbnail.transform.parent.localPosition);
		}
	}

	/// <summary>
	/// Logs the play click only when the pack data is found, but switches to level selection for
	/// the card's ID either way; no drag check applies here.
	/// </summary>
	void CardButtonClick(GameObject button)
	{
		GUILevelPackCard aGUILevelPackCard = button.GetComponent<GUILevelPackCard>();
		
		if(aGUILevelPackCard != null)
		{
			// Get level pack
			LevelPackData aLevelPackData = GameDataManager.Instance.GetLevelPackWithID(aGUILevelPackCard.GetID(), true);

			if(aLevelPackData != null)
			{
				AnalyticsManager.Instance.Log.LevelPacks.LogPlayButtonClick(aLevelPackData.GetID(), aLevelPackData.GetTitle());
			}			

			// Show level selection for this level pack
			ScenesManager.Instance.ShowLevelSelectionScene(aGUILevelPackCard.GetID());
		}
	}

	void CardCloseButtonClick(GameObject button)
	{
		HideAndRemoveCard();
	}

	void MoreGamesCardButtonClick(GameObject button)
	{
		// Ignore click if user has dragged too much
		if(Mathf.Abs(dragDistance) >= dragDistanceForClickIgnore)
		{
			return;
		}

		AnalyticsManager.Instance.Log.LevelPacks.LogPlayButtonClick(999, "More games");	// arbitrary value for more games
		
		// GooglePlayPaid builds use the ads manager's more-games view; AmazonPaid and every other
		// build open the configured more-games URL.
		switch(BuildSettings.Instance.GetBuildType())
		{
			case BuildType.AmazonPaid:
				Application.OpenURL(BuildSettings.Instance.GetMoreGamesURL());
			break;
			case BuildType.GooglePlayPaid:
				AdsManager.Instance.ShowMoreGames();
			break;
			default:
				Application.OpenURL(BuildSettings.Instance.GetMoreGamesURL());
			break;
		}
	}

	/// <summary>
	/// Applies the same drag check as the thumbnails, then shows the popup built from
	/// rateMePopupPrefab over the UI root.
	/// </summary>
	void MoreLevelsCardButtonClick(GameObject button)
	{
		// Ignore click if user has dragged too much
		if(Mathf.Abs(dragDistance) >= dragDistanceForClickIgnore)
		{
			return;
		}
		
		AnalyticsManager.Instance.Log.LevelPacks.LogPlayButtonClick(998, "Coming soon");	// arbitrary value for more levels
		GlobalPopupManager.Instance.ShowPopup(rateMePopupPrefab, ngui);
	}
	#endregion

	#region Event listeners methods
	/// <summary>
	/// Subscribes to page changes and to the touch controller's start, drag and stop events; each
	/// null source is skipped, and RemoveEventListeners mirrors this one for one.
	/// </summary>
	void CreateEventListeners()
	{
		// Pages container
		if(pagesContainer != null)
		{
			pagesContainer.pageChanged += new GUIPagesContainerEventPageChanged(PageChanged);
		}
		
		// Touch navigation controller
		if(touchNavigationController != null)
		{
			touchNavigationController.drag += HandleTouchNavigationControllerDrag;
			touchNavigationController.startDrag += HandleTouchNavigationControllerStartDrag;
			touchNavigationController.stopDrag += HandleTouchNavigationControllerStopDrag;
		}
	}
	
	void RemoveEventListeners()
	{
		// Pages container
		if(pagesContainer != null)
		{
			// A new delegate for the same method and target compares equal to the one added, so
			// this removes it.
			pagesContainer.pageChanged -= new GUIPagesContainerEventPageChanged(PageChanged);
		}
		
		// Touch navigation controller
		if(touchNavigationController != null)
		{
			touchNavigationController.drag -= HandleTouchNavigationControllerDrag;
			touchNavigationController.startDrag -= HandleTouchNavigationControllerStartDrag;
			touchNavigationController.stopDrag -= HandleTouchNavigationControllerStopDrag;
		}
	}
	
	void PageChanged(int pageIndex)
	{
		UpdateNavigationButtonsStatus();
	}

	/// <summary>
	/// Only the horizontal component is kept, and each drag event overwrites the previous value.
	/// </summary>
	void HandleTouchNavigationControllerDrag(Vector2 distance)
	{
		dragDistance = distance.x;
	}

	/// <summary>
	/// Resets at each drag start so a later tap isn't judged by the previous swipe.
	/// </summary>
	void HandleTouchNavigationControllerStartDrag()
	{
		dragDistance = 0;
	}
	
	/// <summary>
	/// dragDistance keeps its value from the end of the drag and is cleared only when the next drag
	/// starts.
	/// </summary>
	void HandleTouchNavigationControllerStopDrag()
	{
	}
	#endregion

	#region Static helpers methods
	/// <summary>
	/// Returns the position of the player's current mode ID in GetAllGameModes(true); IDs [3, 5, 7]
	/// with current 5 give 1. With no match it returns the number of modes (3 here), and an empty
	/// list gives 0.
	/// </summary>
	public static int GetCurrentGameModeIndex()
	{
		int currentGameModeId = PlayerDataManager.Instance.GetCurrentGameModeID();
		int currentGameModeIndex = 0;
		
		foreach(GameModeData aGameModeData in GameDataManager.Instance.GetAllGameModes(true))
		{
			if(aGameModeData.GetID() == currentGameModeId)
			{
				return currentGameModeIndex;
			}
			currentGameModeIndex++;
		}

		return currentGameModeIndex;
	}

	/// <summary>
	/// Returns the GUIResolutionSwitchController on the NGUI root, or null when the root or the
	/// component is missing.
	/// </summary>
	GUIResolutionSwitchController GetResolutionSwitch()
	{
		if(ngui != null)
		{
			GUIResolutionSwitchController resolutionSwitch = ngui.GetComponent<GUIResolutionSwitchController>();
			if(resolutionSwitch != null)
			{
				return resolutionSwitch;
			}
		}

		return null;
	}

	/// <summary>
	/// Grid position for item number counter: row = counter / columns and column = counter %
	/// columns, centered on lScreenCenter with a cell pitch of size plus shift. For counter 5,
	/// total 8, 4 columns, shift 10, center (100, 200) and a 50x40 button: rows 2, row 1, column 1,
	/// x = 100 - 4*60/2 + 60 = 40, y = 200 - 2*50/2 + 50 = 200. rows uses integer division, so a
	/// partial last row is left out of vertical centering; columns must be nonzero.
	/// </summary>
	public static Vector2 GetPositionOnScreenByNumber(int counter, int totalNumber, int columns, int shift, Rect lScreenCenter, Rect lButtonSize)
	{
		Vector2 pos = Vector2.zero;
		int rows = totalNumber/columns;
		
		int rowIndex = counter/columns;
		int columnIndex = counter - rowIndex*columns;

		pos.x = lScreenCenter.x - columns*(lButtonSize.width+shift)*0.5f + columnIndex*(lButtonSize.width+shift);
		pos.y = lScreenCenter.y - rows*(lButtonSize.height+shift)*0.5f + rowIndex*(lButtonSize.height+shift);
		
		return pos;
	}
	#endregion
}
