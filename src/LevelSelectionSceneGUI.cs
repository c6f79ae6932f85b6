/*
 * Builds the level selection screen for the level pack chosen in ScenesManager. For each level it
 * reads the unlock state, the highest-ordered game mode completed, the best score, stars and play
 * time, and whether a cheat was used, then creates and fills a button and lays all buttons out on
 * a centered grid. The stats type saved for the player decides which stat every button shows, and
 * the stats switch buttons change and save it. Level clicks open gameplay with the button's
 * zero-based index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class LevelSelectionSceneGUIButtonsPositionSettings {
	public int horizontalShift = 0;
	public int verticalShift = 0;
	
	/// <summary>
	/// Grid size used by PositionButtonsOnScreen to center the layout; columns also sets where each
	/// row wraps.
	/// </summary>
	public int rows = 5;
	public int columns = 8;
	
	public int horizontalSpace = 100;
	public int verticalSpace = 100;
}

public class LevelSelectionSceneGUI : SceneEngine {
	
	public UIRoot ngui;
	
	public GUILevelButton levelButtonPrefab;
	public GameObject levelButtonsContainer;

	public LevelSelectionSceneGUIButtonsPositionSettings positioningSettings;
	
	private int levelpackID;
	
	void Start() {
		Initialize();
	}

	private void Initialize() {
		levelpackID = ScenesManager.Instance.GetLevelpackData().GetLevelpackID();
		
		GUIGameModeSwitch gameModeSwitch = ngui.GetComponentInChildren<GUIGameModeSwitch>();
		if (gameModeSwitch != null) {
			// Highlights the currently chosen game mode, as reported by
			// LevelpackSelectionSceneGUI.
			gameModeSwitch.SelectItemWithIndex(LevelpackSelectionSceneGUI.GetCurrentGameModeIndex());
		}
		CreateLevelButtons();
		// Runs after CreateLevelButtons because it updates the buttons already placed under the
		// container.
		SwitchLevelsStats(PlayerDataManager.Instance.GetLevelSelectScreenStatsType());
		
		LocalizationManager.Instance.LocalizeNGUI();
		
		AnalyticsManager.Instance.Log.Levels.LogOpenScreenEvent();
	}	

	private void CreateLevelButtons() {
		List<LevelData> listLevelDatas = GameDataManager.Instance.GetLevelsForLevelPackWithID(levelpackID, true);
		List<GUILevelButton> listButtons = new List<GUILevelButton>();
		
		List<GameModeData> listGameMode  = GameDataManager.Instance.GetAllGameModes(true);
		
		int currentLevelNumber = 1;
		
		
		int bestScore;
		int bestStars;
		int bestPlayTime;
		int completedModeID;
		int maxGameModeOrder;
		bool unlocked;
		bool completed;
		bool cheated;
		
		foreach (LevelData item in listLevelDatas) {
			unlocked = PlayerDataManager.Instance.IsLevelWithIDUnlocked(item.GetID());
			
			completed = false;
			completedModeID = 0;
			maxGameModeOrder = 0;
			// Keeps the completed mode with the highest order; a mode with order 0 or less still
			// counts as completed but never sets completedModeID, so it stays 0.
			foreach (GameModeData modeData in listGameMode) {
				if (PlayerDataManager.Instance.IsLevelWithIDCompletedInGameModeWithID(item.GetID(), modeData.GetID())) {
					if (modeData.GetOrder() > maxGameModeOrder) {
						completedModeID = modeData.GetID();
						maxGameModeOrder = modeData.GetOrder();
					}
					completed = true;
				}
			}
			
			bestScore = PlayerDataManager.Instance.GetBestScoreForLevelWithID(item.GetID());
			bestStars = PlayerDataManager.Instance.GetBestStarsForLevelWithID(item.GetID());
			bestPlayTime = Mathf.FloorToInt(PlayerDataManager.Instance.GetBestPlayTimeForLevelWithID(item.GetID()));
			
			cheated = PlayerDataManager.Instance.IsLevelWithIDCompletedWithCheat(item.GetID());
			
			GUILevelButton button = (GUILevelButton)Instantiate(levelButtonPrefab);
			button.transform.parent = levelButtonsContainer.transform;
			button.transform.localScale = Vector3.one;
			
			// The level number is 1-based for display and the index is 0-based for gameplay;
			// paused is not passed, so it is always false here.
			button.InitializeWithValues(
				currentLevelNumber, currentLevelNumber-1, 
				!unlocked, completed, 
				completedModeID, cheated, 
				bestScore, bestPlayTime, bestStars);
			
			// Stats are hidden for levels completed with a cheat; for such completed levels
			// InitializeWithValues shows the hint icon instead of a mode icon.
			if (cheated) {
				button.HideStats();
			}
			
			UIButtonMessage message = button.gameObject.AddComponent<UIButtonMessage>();
			message.target = gameObject;
			message.functionName = "LevelButtonClick";
			
			listButtons.Add(button);
			
			currentLevelNumber++;
		}
		
		PositionButtonsOnScreen(listButtons);
		
		listButtons.Clear();
		listButtons = null;
	}
	
	private void PositionButtonsOnScreen (List<GUILevelButton> buttons) {
		int currentRow 	= 0;
		int currentCol 	= 0;
		
		Vector3 pos;

		foreach (GUILevelButton button in buttons) {
			pos = button.transform.localPosition;
			// Example: with 8 columns and spacing 100, x runs from -350 to 350 in steps of 100,
			// and with 5 rows y runs from 200 down to -200, centering the grid on the container.
			// Buttons beyond rows times columns keep going downward.
			pos.x = -(positioningSettings.columns - 1) * 0.5f * positioningSettings.horizontalSpace + positioningSettings.horizontalSpace * currentCol;
			pos.y = (positioningSettings.rows - 1) * 0.5f * positioningSettings.verticalSpace - positioningSettings.verticalSpace * currentRow;
			button.transform.localPosition = pos;
			
			currentCol++;
			
			if (currentCol >= positioningSettings.columns) {
				currentCol = 0;
				currentRow++;
			}

		}
	}

	private void SwitchLevelsStats(GUILevelButtonStatsType statsType) {
		PlayerDataManager.Instance.SetLevelSelectScreenStatsType (statsType);
		
		foreach (GUILevelButton button in levelButtonsContainer.GetComponentsInChildren<GUILevelButton>()) {
			button.SwitchStatsTo(statsType);
		}

		GUILevelsStatsSwitch statsSwitch = ngui.GetComponentInChildren<GUILevelsStatsSwitch>();
		if (statsSwitch != null) {
			// The enum's numeric value picks the hover; a value outside the hover range leaves
			// every hover hidden.
			statsSwitch.SelectItemWithIndex((int)statsType);
		}
	}
	
	void LevelButtonClick(GameObject button) {
		GUILevelButton levelButton = button.GetComponent<GUILevelButton>();
		
		if (levelButton!=null) {
			LevelPackData levelPackData = GameDataManager.Instance.GetLevelPackWithID(levelpackID, true);
			if (levelPackData != null) {
				AnalyticsManager.Instance.Log.Levels.LogLevelButtonClick(levelpackID, levelPackData.GetTitle(), levelButton.GetLevelIndex() + 1);
			}
			// Analytics gets the 1-based level number, while the scene gets the 0-based index.
			ScenesManager.Instance.ShowGameplayScene(levelpackID, levelButton.GetLevelIndex());
		}
	}
	
	void BackButtonClick(GameObject button) {
		AnalyticsManager.Instance.Log.Levels.LogBackButtonClick();
		ScenesManager.Instance.ShowLevelpackSelectionScene();
	}
	
	void GameModeButtonClick(GameObject button) {
		AnalyticsManager.Instance.Log.Levels.LogGameModeButtonClick();
		ScenesManager.Instance.ShowGameModeSelectionScene();
	}

	void StatsSwitchButtonClick(GameObject button) {
		AnalyticsManager.Instance.Log.Levels.LogStatsButtonClick();
		
		GUILevelsStatsSwitch statsSwitch = ngui.GetComponentInChildren<GUILevelsStatsSwitch>();
		// A button that is not in the switch gives -1, which matches no case and changes nothing.
		int index = statsSwitch.GetButtonIndex(button);
		
		switch (index) {
		case 0:
			SwitchLevelsStats(GUILevelButtonStatsType.Stars);
			break;
		case 1:
			SwitchLevelsStats(GUILevelButtonStatsType.PlayTime);
			break;
		case 2:
			SwitchLevelsStats(GUILevelButtonStatsType.Score);
			break;
		}
	}	

}
