/*
 * Every panel method below checks its field first, so a scene can leave out any panel and the call
 * does nothing to it. Start localizes the NGUI labels and subscribes to the game menu, layer
 * switch and tutorial container events; OnDestroy removes the same handlers, so the two lists must
 * change together. The popup methods hand a prefab and ngui to GlobalPopupManager; the typed ones
 * cast the result with as, which gives null if the shown popup is another type. Most button
 * handlers log the click to analytics first, then raise one of the events below or change scene
 * through ScenesManager.
 */
using UnityEngine;

/// <summary>
/// The gameplay scene's GUI: drives the game screen's panels for Engine and turns their buttons into
/// events. Buttons reach it by UIButtonMessage (the handlers below take the clicked button).
/// </summary>
public class GameSceneGUI : SceneEngine
{
	/// <summary>
	/// The UI root every popup from this GUI is shown under.
	/// </summary>
	public UIRoot ngui = null;

	public GUILevelStatsPanel levelStatsPanel = null;
	// Shows the pack's total time (its timer only)
	public GUILevelStatsPanel levelPackStatsPanel = null;
	public GUILevelNumberPanel levelNumberPanel = null;
	public GUILevelCompletionAnimationPanel levelCompletionAnimationPanel = null;
	public GUILevelCompletePanel levelCompletePanel = null;
	public GUILevelPackCompletePanel levelPackCompletePanel = null;
	public GUITrophyUnlockedPanel trophyUnlockedPanel = null;
	public GUISolutionsButton solutionsButton = null;
	public GUILayersSwitch layersSwitch = null;
	public GUITutorialContainer tutorialContainer = null;
	public GUIGameMenu gameMenu = null;
	public UIButton restartButton = null;
	// Turned so that its top points at the top of the turned picture
	public GameObject topHint = null;
	public GameObject unlockWindow = null;
	public UILabel unlockWindowLabel = null;

	public RateMePopup rateMePopupPrefab = null;
	public GameModePopup gameModePopupPrefab = null;
	public IAPUseConfirmPopup iapUseConfirmPopupPrefab = null;
	public IAPSelectPopup iapSelectPopupPrefab = null;
	public IAPProcessingPopup iapProcessingPopupPrefab = null;
	public IAPSuccessPopup iapSuccessPopupPrefab = null;
	public IAPFailedPopup iapFailedPopupPrefab = null;
	public IAPDisabledPopup iapDisabledPopupPrefab = null;

	public event GameSceneGUIEventRestartLevel restartLevel;
	public event GameSceneGUIEventNextLevel nextLevel;
	public event GameSceneGUIEventIngameMenuStateChange ingameMenuStateChange;
	public event GameSceneGUIEventTutorialStep tutorialStepDisplayed;
	public event GameSceneGUIEventTutorialStep tutorialStepHidden;
	public event GameSceneGUIEventSolution showSolution;
	public event GUIEventSelectLevelLayer selectLayer;

	/// <summary>
	/// Localizes the scene's labels before the panel listeners are attached.
	/// </summary>
	void Start()
	{
		LocalizationManager.Instance.LocalizeNGUI();

		CreateEventsListeners();
	}

	/// <summary>
	/// Removes the handlers Start added, so a panel event raised after this object is gone no
	/// longer calls into it.
	/// </summary>
	void OnDestroy()
	{
		RemoveEventsListeners();
	}

	#region Panels
	public void SetTotalLevelsNumber(int totalLevels)
	{
		if (levelNumberPanel != null)
		{
			levelNumberPanel.SetTotalLevelsNumber(totalLevels);
		}
	}

	public void SetLevelNumber(int levelNumber)
	{
		if (levelNumberPanel != null)
		{
			levelNumberPanel.SetLevelNumber(levelNumber);
		}
	}

	/// <summary>
	/// The level panel gets the level time and the stars that time earns in the given game mode.
	/// The pack panel gets the pack time only.
	/// </summary>
	public void SetPlaytime(float levelPlaytime, float levelPackPlaytime, int gameModeID)
	{
		if (levelStatsPanel != null)
		{
			levelStatsPanel.SetPlaytime(levelPlaytime);
			// Stars come from GameDataManager's conversion for the mode, so the same time can earn
			// different stars in different modes.
			levelStatsPanel.SetStarsProgress(GameDataManager.Instance.ConvertTimeToStarsForGameModeWithID(levelPlaytime, gameModeID));
		}
		if (levelPackStatsPanel != null)
		{
			levelPackStatsPanel.SetPlaytime(levelPackPlaytime);
		}
	}

	public void SetupLevelCompletionAnimation(string pencilFilename, string rulerFilename)
	{
		if (levelCompletionAnimationPanel != null)
		{
			// The panel method takes the ruler before the pencil, the reverse of this method's
			// parameter order.
			levelCompletionAnimationPanel.SetRulerAndPecnilImages(rulerFilename, pencilFilename);
		}
	}

	public void ShowLevelCompletionAnimation()
	{
		if (levelCompletionAnimationPanel != null)
		{
			levelCompletionAnimationPanel.Show();
		}
	}

	public void HideLevelCompletionAnimation()
	{
		if (levelCompletionAnimationPanel != null)
		{
			levelCompletionAnimationPanel.Hide();
		}
	}

	public void ShowLevelCompletionWindow(int levelID, float levelPlaytime, bool resultImproved)
	{
		// The level data is looked up even when the panel is missing. If the lookup returns null,
		// no window is shown.
		LevelData levelData = GameDataManager.Instance.GetLevelDataWithID(levelID);
		if (levelCompletePanel != null && levelData != null)
		{
			levelCompletePanel.Show(levelData.GetImageFilename(), levelPlaytime, resultImproved);
		}
	}

	public void ShowLevelPackCompletionWindow(int totalScore)
	{
		if (levelPackCompletePanel != null)
		{
			levelPackCompletePanel.Show(totalScore);
		}
	}

	public void HideLevelAndLevelPackCompletionWindows()
	{
		if (levelCompletePanel != null)
		{
			levelCompletePanel.Hide();
		}
		if (levelPackCompletePanel != null)
		{
			levelPackCompletePanel.Hide();
		}
	}

	public void ShowTrophyUnlockedWindow(int trophyID)
	{
		if (trophyUnlockedPanel != null)
		{
			trophyUnlockedPanel.Show(trophyID);
		}
	}

	public void ShowUnlockWindowWithText(string text)
	{
		if (unlockWindow != null)
		{
			if (unlockWindowLabel != null)
			{
				unlockWindowLabel.text = text;
			}
			// The window is activated even when there is no label, keeping its previous text.
			NGUITools.SetActive(unlockWindow, true);
		}
	}

	public void ShowSolutionsButton()
	{
		if (solutionsButton != null)
		{
			solutionsButton.Show();
		}
	}

	public void HideSolutionsButton(bool instantly)
	{
		if (solutionsButton != null)
		{
			solutionsButton.Hide(instantly);
		}
	}

	public void SetSolutionsNumber(int solutionsNumber)
	{
		if (solutionsButton != null)
		{
			solutionsButton.SetSolutionsNumber(solutionsNumber);
		}
	}

	/// <summary>
	/// Shown only for levels of more than one layer, with the given layer selected.
	/// </summary>
	public void ShowLayersSwitch(int selectedLayer, int numberOfLayers)
	{
		// A level with one layer leaves the switch as it was and does not hide one left shown;
		// HideLayersSwitch does that.
		if (layersSwitch != null && numberOfLayers > 1)
		{
			layersSwitch.Show();
			// The switch is activated before its layer is set. For example, ShowLayersSwitch(2, 3)
			// shows it with layer 2 selected.
			layersSwitch.SetLayer(selectedLayer);
		}
	}

	public void HideLayersSwitch()
	{
		if (layersSwitch != null)
		{
			layersSwitch.Hide();
		}
	}

	public void BlockRestartButton()
	{
		if (restartButton != null)
		{
			restartButton.isEnabled = false;
		}
	}

	public void UnblockRestartButton()
	{
		if (restartButton != null)
		{
			restartButton.isEnabled = true;
		}
	}

	public void ShowTutorialStep(uint step)
	{
		if (tutorialContainer != null)
		{
			tutorialContainer.ShowStep(step);
		}
	}

	public void HideTutorial()
	{
		if (tutorialContainer != null)
		{
			tutorialContainer.Hide();
		}
	}

	public void ShowTopHintWithRotationAngle(float angle)
	{
		if (topHint != null)
		{
			// The hint is activated before it is turned.
			NGUITools.SetActive(topHint, true);
			// The hint turns about the z axis by angle degrees, replacing any earlier turn; for
			// example, 90 gives a quarter turn and 0 restores the unturned hint.
			topHint.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}

	public void HideTopHint()
	{
		if (topHint != null)
		{
			NGUITools.SetActive(topHint, false);
		}
	}
	#endregion

	#region Popups
	public GlobalPopup ShowRateMePopup()
	{
		// Returned uncast, since callers need only the base popup.
		return GlobalPopupManager.Instance.ShowPopup(rateMePopupPrefab, ngui);
	}

	public GameModePopup ShowGameModePopup()
	{
		// The as cast returns null if the shown popup is not a GameModePopup.
		return GlobalPopupManager.Instance.ShowPopup(gameModePopupPrefab, ngui) as GameModePopup;
	}

	public IAPUseConfirmPopup ShowSolutionUseConfirmationPopup()
	{
		return GlobalPopupManager.Instance.ShowPopup(iapUseConfirmPopupPrefab, ngui) as IAPUseConfirmPopup;
	}

	public IAPSelectPopup ShowIAPSelectPopup()
	{
		return GlobalPopupManager.Instance.ShowPopup(iapSelectPopupPrefab, ngui) as IAPSelectPopup;
	}

	public GlobalPopup ShowIAPProcessingPopup()
	{
		return GlobalPopupManager.Instance.ShowPopup(iapProcessingPopupPrefab, ngui);
	}

	public void HideIAPProcessingPopup()
	{
		// Hides whatever popup is current, without checking that it is the processing popup.
		GlobalPopupManager.Instance.HideCurrentPopup();
	}

	public GlobalPopup ShowIAPSuccessPopup()
	{
		return GlobalPopupManager.Instance.ShowPopup(iapSuccessPopupPrefab, ngui);
	}

	public GlobalPopup ShowIAPFailedPopup()
	{
		return GlobalPopupManager.Instance.ShowPopup(iapFailedPopupPrefab, ngui);
	}

	public GlobalPopup ShowIAPDisabledPopup()
	{
		return GlobalPopupManager.Instance.ShowPopup(iapDisabledPopupPrefab, ngui);
	}
	#endregion

	#region Buttons
	public void MenuButtonClick(GameObject button)
	{
		// Logs the click, shows the in-game menu, then raises ingameMenuStateChange(true);
		// Continue in GameMenuButtonClicked raises the matching false.
		AnalyticsManager.Instance.Log.Game.LogMenuButtonClick();

		if (gameMenu != null)
		{
			gameMenu.Show();
		}
		if (ingameMenuStateChange != null)
		{
			ingameMenuStateChange(true);
		}
	}

	public void RestartButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Game.LogRestartButtonClick();

		if (restartLevel != null)
		{
			restartLevel();
		}
	}

	/// <summary>
	/// The level complete panel's next button; the game mode unlock window closes with it.
	/// </summary>
	public void NextLevelButtonClick(GameObject button)
	{
		// The order is to hide the complete panel, close the unlock window, then raise nextLevel,
		// so both windows are gone before the next level starts.
		AnalyticsManager.Instance.Log.Game.LogNextLevelButtonClick();

		if (levelCompletePanel != null)
		{
			levelCompletePanel.Hide();
		}
		// Reuses the close button's handler and passes the clicked button on unchanged.
		UnlockWindowCloseButtonClick(button);
		if (nextLevel != null)
		{
			nextLevel();
		}
	}

	/// <summary>
	/// The trophy unlocked panel's continue button.
	/// </summary>
	public void TrophyContinueButtonClick(GameObject button)
	{
		// Logs the same continue click as the level pack panel's continue button.
		AnalyticsManager.Instance.Log.Game.LogContinueButtonClick();

		if (trophyUnlockedPanel != null)
		{
			trophyUnlockedPanel.Hide();
		}
		if (nextLevel != null)
		{
			nextLevel();
		}
	}

	/// <summary>
	/// The level complete and level pack complete panels' level select buttons.
	/// </summary>
	public void LevelSelectButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Game.LogLevelSelectButtonClick();

		// The level pack ID comes from ScenesManager's current level pack data, so the level list
		// opens on the pack being played.
		ScenesManager.Instance.ShowLevelSelectionScene(GetLevelpackID());
	}

	/// <summary>
	/// The level pack complete panel's continue button: on to the level packs.
	/// </summary>
	public void LevelPackContinueButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Game.LogContinueButtonClick();

		ScenesManager.Instance.ShowLevelpackSelectionScene(GetLevelpackID());
	}

	public void SolutionButtonClick(GameObject button)
	{
		// Raises the event only, with no analytics entry.
		if (showSolution != null)
		{
			showSolution();
		}
	}

	public void UnlockWindowCloseButtonClick(GameObject button)
	{
		if (unlockWindow != null)
		{
			NGUITools.SetActive(unlockWindow, false);
		}
	}

	/// <summary>
	/// This is subscribed only when gameMenu is set, which is why gameMenu is used here without a
	/// check. A value with no case below does nothing.
	/// </summary>
	private void GameMenuButtonClicked(GUIGameMenuButtons button)
	{
		switch (button)
		{
		case GUIGameMenuButtons.Continue:
			AnalyticsManager.Instance.Log.Game.LogIngameMenuContinueButtonClick();
			gameMenu.Hide();
			if (ingameMenuStateChange != null)
			{
				ingameMenuStateChange(false);
			}
			break;
		case GUIGameMenuButtons.LevelSelect:
			AnalyticsManager.Instance.Log.Game.LogIngameMenuLevelSelectButtonClick();
			ScenesManager.Instance.ShowLevelSelectionScene(GetLevelpackID());
			break;
		case GUIGameMenuButtons.LevelPackSelect:
			AnalyticsManager.Instance.Log.Game.LogIngameMenuLevelPackSelectButtonClick();
			ScenesManager.Instance.ShowLevelpackSelectionScene(GetLevelpackID());
			break;
		case GUIGameMenuButtons.MainMenu:
			AnalyticsManager.Instance.Log.Game.LogIngameMenuMainMenuButtonClick();
			ScenesManager.Instance.ShowMainMenuScene();
			break;
		case GUIGameMenuButtons.Sound:
			AnalyticsManager.Instance.Log.Game.LogIngameMenuSoundButtonClick();
			// The sound state is toggled first so the menu's audio buttons then show the new
			// state.
			BPAudioManager.Instance.ToggleSound();
			gameMenu.UpdateAudioButtonsStates();
			break;
		case GUIGameMenuButtons.Music:
			AnalyticsManager.Instance.Log.Game.LogIngameMenuMusicButtonClick();
			BPAudioManager.Instance.ToggleMusic();
			gameMenu.UpdateAudioButtonsStates();
			break;
		}
	}

	private int GetLevelpackID()
	{
		// Throws if ScenesManager holds no level pack data.
		return ScenesManager.Instance.GetLevelpackData().GetLevelpackID();
	}
	#endregion

	#region Events listeners
	/// <summary>
	/// This and the two handlers below relay a panel event to this GUI's own event of the same
	/// kind, raising nothing when no one listens.
	/// </summary>
	private void LayerSelected(int layer)
	{
		if (selectLayer != null)
		{
			selectLayer(layer);
		}
	}

	private void TutorialStepDisplayed(int step)
	{
		if (tutorialStepDisplayed != null)
		{
			tutorialStepDisplayed(step);
		}
	}

	private void TutorialStepHidden(int step)
	{
		if (tutorialStepHidden != null)
		{
			tutorialStepHidden(step);
		}
	}

	/// <summary>
	/// Each subscription is guarded like its removal in RemoveEventsListeners, so a missing panel
	/// is skipped in both.
	/// </summary>
	private void CreateEventsListeners()
	{
		if (gameMenu != null)
		{
			gameMenu.buttonClicked += GameMenuButtonClicked;
		}
		if (layersSwitch != null)
		{
			layersSwitch.selectLayer += LayerSelected;
		}
		if (tutorialContainer != null)
		{
			tutorialContainer.stepDisplayed += TutorialStepDisplayed;
			tutorialContainer.stepHidden += TutorialStepHidden;
		}
	}

	private void RemoveEventsListeners()
	{
		if (gameMenu != null)
		{
			gameMenu.buttonClicked -= GameMenuButtonClicked;
		}
		if (layersSwitch != null)
		{
			layersSwitch.selectLayer -= LayerSelected;
		}
		if (tutorialContainer != null)
		{
			tutorialContainer.stepDisplayed -= TutorialStepDisplayed;
			tutorialContainer.stepHidden -= TutorialStepHidden;
		}
	}
	#endregion
}
