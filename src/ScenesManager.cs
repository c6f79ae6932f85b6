using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads the game's scenes and keeps the way back: each shown scene is kept with the level pack
/// data it was opened with. Showing a scene that is already in the history goes back to it.
/// </summary>
public class ScenesManager
{
	private class SceneEntry
	{
		public string name;
		public SMLevelpackData levelpackData;

		public SceneEntry(string name, SMLevelpackData levelpackData)
		{
			this.name = name;
			this.levelpackData = levelpackData;
		}
	}

	private List<SceneEntry> history = new List<SceneEntry>();

	private static ScenesManager instance;

	public static ScenesManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ScenesManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// Before any scene was shown this is level pack 1, level index 0.
	/// </summary>
	public SMLevelpackData GetLevelpackData()
	{
		if (history.Count == 0)
		{
			return new SMLevelpackData(1, 0);
		}
		return history[history.Count - 1].levelpackData;
	}

	public void ShowMainMenuScene()
	{
		history.Clear();
		ShowScene("MainMenu", GetLevelpackData());
	}

	/// <summary>
	/// Keeps the level pack of the current scene.
	/// </summary>
	public void ShowLevelpackSelectionScene()
	{
		ShowLevelpackSelectionScene(GetLevelpackData().GetLevelpackID());
	}

	public void ShowLevelpackSelectionScene(int levelpackID)
	{
		ShowScene("LevelpackSelection", new SMLevelpackData(levelpackID, 0));
	}

	public void ShowLevelSelectionScene(int levelpackID)
	{
		ShowScene("LevelSelection", new SMLevelpackData(levelpackID, 0));
	}

	/// <summary>
	/// levelIndex counts from 0 in the pack's levels.
	/// </summary>
	public void ShowGameplayScene(int levelpackID, int levelIndex)
	{
		ShowScene("Game", new SMLevelpackData(levelpackID, levelIndex));
	}

	public void ShowGameModeSelectionScene()
	{
		ShowScene("GameModeSelection", GetLevelpackData());
	}

	public void ShowOptionsScene()
	{
		ShowScene("Options", GetLevelpackData());
	}

	public void ShowLanguageSelectionScene()
	{
		ShowScene("Language", GetLevelpackData());
	}

	public void ShowCreditsScene()
	{
		ShowScene("Credits", GetLevelpackData());
	}

	public void ShowTrophiesScene()
	{
		ShowScene("Trophies", GetLevelpackData());
	}

	public void ShowAchievementsScene()
	{
		ShowScene("Achievements", GetLevelpackData());
	}

	/// <summary>
	/// With no scene before the current one, the main menu is shown.
	/// </summary>
	public void ShowPreviousScene()
	{
		if (history.Count < 2)
		{
			ShowMainMenuScene();
			return;
		}
		history.RemoveAt(history.Count - 1);
		Application.LoadLevel(history[history.Count - 1].name);
	}

	private void ShowScene(string sceneName, SMLevelpackData levelpackData)
	{
		int index = history.FindLastIndex(entry => entry.name == sceneName);
		if (index >= 0)
		{
			history.RemoveRange(index, history.Count - index);
		}
		history.Add(new SceneEntry(sceneName, levelpackData));
		Application.LoadLevel(sceneName);
	}
}
