/*
 * Runs the trophies screen. After checking its required references, it localizes the UI, builds
 * one trophy object per trophy in a paged container, and records the page each trophy landed on.
 * Locked trophies show a shared locked icon and title but keep their own description. On each page
 * change, the previous and next buttons are hidden at the ends, and the labels show the trophy
 * recorded for the current page. The page-change handler is added in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a trophy ID with the zero-based page it was placed on, so the current page can be mapped
/// back to its trophy.
/// </summary>
struct TrophyPageIndex
{
	public int trophyID;
	public int pageIndex;
	
	public TrophyPageIndex(int newID, int newIndex)
	{
		trophyID = newID;
		pageIndex = newIndex;
	}
}

public class TrophiesSceneGUI : SceneEngine 
{
	public UIRoot ngui;
	public GUITrophiesContainer trophiesContainer;

	public GUIPageNavigationButton previousPageButton;
	public GUIPageNavigationButton nextPageButton;

	public GUITrophy trophyPrefab;

	public UILabel trophyTitleLabel;
	public UILabel trophyDescriptionLabel;

	public string lockedTrophyIconFilename;
	public string lockedTrophyTitle;

	/// <summary>
	/// Filled by CreateTrophies in the order the trophies come back, and searched from the start by
	/// GetTrophyIDAtIndex.
	/// </summary>
	private List<TrophyPageIndex> trophiesIndex;

	private void Start()
	{
		// A missing reference ends setup before any listener is added; removing a handler that was
		// never added does nothing, so OnDestroy still runs without harm.
		if (CheckForErrors()) {
			return;
		}

		LocalizationManager.Instance.LocalizeNGUI();

		CreateTrophies();
		UpdateNavigationButtonsStatus();
		CreateEventListeners();

		AnalyticsManager.Instance.Log.Trophies.LogOpenScreenEvent();
	}

	/// <summary>
	/// Logs and returns true for the first missing reference among the navigation buttons, prefab,
	/// container and labels.
	/// </summary>
	private bool CheckForErrors()
	{
		if (previousPageButton == null) {
			Debug.LogError("No previous page button is set");
			return true;
		}
		if (nextPageButton == null) {
			Debug.LogError("No next page button is set");
			return true;
		}
		if (trophyPrefab == null) {
			Debug.LogError("No trophy prefab is set");
			return true;
		}
		if (trophiesContainer == null) {
			Debug.LogError("No trophies container is set");
			return true;
		}
		if (trophyTitleLabel == null) {
			Debug.LogError("No trophy title label is set");
			return true;
		}
		if (trophyDescriptionLabel == null) {
			Debug.LogError("No trophy description label is set");
			return true;
		}
		return false;
	}

	private void OnDestroy()
	{
		RemoveEventListeners();
	}

	/// <summary>
	/// Returns the page count reported after the last trophy was added, or 0 when there are no
	/// trophies.
	/// </summary>
	private int CreateTrophies()
	{
		int numberOfPages = 0;
		// The container is set up with the camera and UIRoot before any trophy is added to it.
		trophiesContainer.SetupWithCameraAndUIRoot(Camera.main, ngui);
		List<TrophyData> trophies = GameDataManager.Instance.GetAllTrophies(true);
		trophiesIndex = new List<TrophyPageIndex>();

		foreach (TrophyData data in trophies) {
			GUITrophy newTrophy = (GUITrophy)Instantiate(trophyPrefab);
			newTrophy.gameObject.transform.parent = trophiesContainer.transform;
			// Setting the parent keeps the world scale, which can change the local scale, so the
			// local scale is reset to one afterwards.
			newTrophy.transform.localScale = Vector3.one;
			newTrophy.SetID(data.GetID());
			// An unlocked trophy shows its own image and a locked one the shared locked icon; both
			// names go through the resolution switch to get a path.
			if (PlayerDataManager.Instance.IsTrophyUnlockedWithID(data.GetID())) {
				newTrophy.SetIconFromFile(GetResolutionSwitch().GetImagePath(data.GetImage()));
			}
			else {
				newTrophy.SetIconFromFile(GetResolutionSwitch().GetImagePath(lockedTrophyIconFilename));
			}
			// The returned value minus one is stored as this trophy's page, so a return of 3
			// records page 2.
			numberOfPages = trophiesContainer.AddGameObject(newTrophy);
	
			trophiesIndex.Add(new TrophyPageIndex(data.GetID(), numberOfPages-1));
		}
		return numberOfPages;
	}

	/// <summary>
	/// Returns the first trophy recorded for the given page, or SQLiteHelper.NO_ID when no trophy
	/// is recorded there.
	/// </summary>
	private int GetTrophyIDAtIndex(int index)
	{
		foreach(TrophyPageIndex trophyindex in trophiesIndex) {
			if(trophyindex.pageIndex == index) {
				return trophyindex.trophyID;
			}
		}

		return SQLiteHelper.NO_ID;
	}

	/// <summary>
	/// The title depends on lock state (the trophy's own title or lockedTrophyTitle), while the
	/// description is always the trophy's own; both are used as localization keys. Analytics always
	/// gets the real title together with a locked flag.
	/// </summary>
	private void SetTrophyDescriptionForTrophyWithID(int trophyID)
	{
		TrophyData data = GameDataManager.Instance.GetTrophyWithID(trophyID, true);
		string title;
		if (PlayerDataManager.Instance.IsTrophyUnlockedWithID(trophyID)) {
			AnalyticsManager.Instance.Log.Trophies.LogViewTrophy(data.GetTitle(), false);
			title = data.GetTitle();
		}
		else {
			AnalyticsManager.Instance.Log.Trophies.LogViewTrophy(data.GetTitle(), true);
			title = lockedTrophyTitle;
		}
		string description = data.GetDescription();
		SetTrophyTitleAndDescription(title, description);
	}

	/// <summary>
	/// Runs at start and on each page change, and also refreshes the labels for the trophy on the
	/// current page.
	/// </summary>
	private void UpdateNavigationButtonsStatus()
	{
		if (trophiesContainer.IsCurrentPageFirst()) {
			previousPageButton.Hide();
		}
		else {
			previousPageButton.Show();
		}

		if (trophiesContainer.IsCurrentPageLast()) {
			nextPageButton.Hide();
		}
		else {
			nextPageButton.Show();
		}
		SetTrophyDescriptionForTrophyWithID(GetTrophyIDAtIndex(trophiesContainer.GetCurrentPageIndex()));
	}

	private void BackButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Trophies.LogBackButtonClick();
		ScenesManager.Instance.ShowMainMenuScene();
	}

	private void PreviousPageButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Trophies.LogPreviousTrophyButtonClick();
		// The buttons and labels are refreshed only from PageChanged, the container's pageChanged
		// handler, and not in this method.
		trophiesContainer.PreviousPage();
	}

	private void NextPageButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Trophies.LogNextTrophyButtonClick();
		trophiesContainer.NextPage();
	}

	private void CreateEventListeners()
	{
		if (trophiesContainer != null) {
			// A handler added here is removed in RemoveEventListeners when the scene object is
			// destroyed.
			trophiesContainer.pageChanged += new GUIPagesContainerEventPageChanged(PageChanged);
		}
	}

	private void RemoveEventListeners()
	{
		if (trophiesContainer != null) {
			// A new delegate for the same method and target compares equal to the one added
			// earlier, so this removes that subscription.
			trophiesContainer.pageChanged -= new GUIPagesContainerEventPageChanged(PageChanged);
		}
	}

//  Event listeners

	private void PageChanged(int pageIndex)
	{
		UpdateNavigationButtonsStatus();
	}

	/// <summary>
	/// Returns the GUIResolutionSwitchController on the UIRoot, or null when either ngui or the
	/// component is missing.
	/// </summary>
	private GUIResolutionSwitchController GetResolutionSwitch()
	{
		if (ngui != null) {
			GUIResolutionSwitchController resSwitch = ngui.GetComponent<GUIResolutionSwitchController>();
			
			if (resSwitch != null) {
				return resSwitch;
			}
		}
		return null;
	}

	private void SetTrophyTitleAndDescription(string title, string description)
	{
		LocaliseLabel(trophyTitleLabel, title);
		LocaliseLabel(trophyDescriptionLabel, description);
	}

	/// <summary>
	/// Sets the key on the label's BPLocalize and localizes it right away; a label without
	/// BPLocalize is left unchanged, and the label text is never written directly.
	/// </summary>
	private void LocaliseLabel(UILabel label, string localisationString)
	{
		BPLocalize localize = label.GetComponent<BPLocalize>();
		
		if (localize != null) {
			localize.wordKey = localisationString;
			localize.Localize(LocalizationManager.Instance);
		}
	}
}
