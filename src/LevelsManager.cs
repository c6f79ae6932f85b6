using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Step numbers are unsigned here, signed in GUI events.
/// </summary>
public delegate void LevelsManagerEventShowTutorialStep(uint step);

/// <summary>
/// Plays the levels of a pack in order: makes the current Level object, raises levelStarted once it
/// has loaded (each start and restart) with its tutorial step, and levelCompleted once its image is
/// assembled.
/// </summary>
public class LevelsManager
{
	public event LevelCompletedEvent levelCompleted;
	public event LevelStartedEvent levelStarted;
	public event LevelsManagerEventShowTutorialStep showTutorialStep;

	private List<LevelData> levels;
	private int currentLevelIndex;
	private Color color;
	private LevelsManagementSettings levelsManagementSettings;
	private RotationSettings rotationSettings;

	private Level currentLevel = null;
	// Kept over restarts and next levels, so a level started while the menu is open stays paused
	private bool paused = false;

	public LevelsManager(List<LevelData> levelsList, int levelIndex, Color levelsColor,
			LevelsManagementSettings levelsSettings, RotationSettings levelsRotationSettings)
	{
		levels = levelsList;
		currentLevelIndex = levelIndex;
		color = levelsColor;
		levelsManagementSettings = levelsSettings;
		rotationSettings = levelsRotationSettings;
	}

	public void Start()
	{
		CreateCurrentLevel();
	}

	/// <summary>
	/// False, keeping the current level, when it is the last one.
	/// </summary>
	public bool ShowNextLevel()
	{
		if (currentLevelIndex + 1 >= levels.Count)
		{
			return false;
		}
		currentLevelIndex++;
		CreateCurrentLevel();
		return true;
	}

	public void RestartCurrentLevel()
	{
		CreateCurrentLevel();
	}

	public void Pause()
	{
		paused = true;
		currentLevel.Pause();
	}

	public void Resume()
	{
		paused = false;
		currentLevel.Resume();
	}

	public int GetCurrentLevelNumber()
	{
		return currentLevelIndex + 1;
	}

	public int GetCurrentLevelID()
	{
		return levels[currentLevelIndex].GetID();
	}

	public float GetPlayTimeForCurrentLevel()
	{
		return currentLevel != null ? currentLevel.GetPlayTime() : 0;
	}

	public bool IsCurrentLevelImageAssembledUpsideDown()
	{
		return currentLevel != null && currentLevel.IsImageAssembledUpsideDown();
	}

	public float GetCurrentLevel2DRotationAngle()
	{
		return currentLevel != null ? currentLevel.Get2DRotationAngle() : 0;
	}

	public bool WasSolutionUsedInCurrentLevel()
	{
		return currentLevel != null && currentLevel.WasSolutionUsed();
	}

	public void AutoCompleteCurrentLevelWithSolution()
	{
		if (currentLevel != null)
		{
			currentLevel.AutoCompleteWithSolution();
		}
	}

	/// <summary>
	/// A layer index, or GUILayersSwitch.ALL_LAYERS.
	/// </summary>
	public void SetCurrentLayerIndex(int layerIndex)
	{
		if (currentLevel != null)
		{
			currentLevel.SetCurrentLayerIndex(layerIndex);
		}
	}

	/// <summary>
	/// Replaces the level object with a new one for the current index; the old one is destroyed and
	/// no longer reports.
	/// </summary>
	private void CreateCurrentLevel()
	{
		if (currentLevel != null)
		{
			currentLevel.loaded -= LevelLoaded;
			currentLevel.assembled -= LevelAssembled;
			Object.Destroy(currentLevel.gameObject);
		}

		LevelData levelData = levels[currentLevelIndex];
		currentLevel = new GameObject("Level " + levelData.GetID()).AddComponent<Level>();
		currentLevel.Setup(levelData, color, levelsManagementSettings, rotationSettings);
		if (paused)
		{
			currentLevel.Pause();
		}
		currentLevel.loaded += LevelLoaded;
		currentLevel.assembled += LevelAssembled;
	}

	private void LevelLoaded(Level level)
	{
		if (levelStarted != null)
		{
			levelStarted(level, level.GetNumberOfLayers());
		}

		int tutorialStep = levels[currentLevelIndex].GetTutorialStep();
		if (tutorialStep != SQLiteHelper.NO_ID)
		{
			ShowTutorialStep(tutorialStep);
		}
		else if (PlayerDataManager.Instance.GetCurrentGameModeID() == GameModesSettings.PRO_MODE_ID &&
				!PlayerDataManager.Instance.IsProModeTutorialCompleted())
		{
			ShowTutorialStep(GlobalSettings.Instance.GetProModeTutorialStepID());
			PlayerDataManager.Instance.MarkProModeTutorialAsCompleted();
		}
	}

	private void ShowTutorialStep(int step)
	{
		if (showTutorialStep != null)
		{
			showTutorialStep((uint)step);
		}
	}

	private void LevelAssembled()
	{
		if (levelCompleted != null)
		{
			levelCompleted(currentLevel);
		}
	}
}
