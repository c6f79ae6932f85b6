using UnityEngine;

public class ScenesManager
{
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

	public SMLevelpackData GetLevelpackData() { return null; }
	public void ShowMainMenuScene() { }
	public void ShowLevelpackSelectionScene() { }
	public void ShowLevelpackSelectionScene(int levelpackID) { }
	public void ShowLevelSelectionScene(int levelpackID) { }
	public void ShowGameplayScene(int levelpackID, int levelIndex) { }
	public void ShowGameModeSelectionScene() { }
	public void ShowOptionsScene() { }
	public void ShowLanguageSelectionScene() { }
	public void ShowCreditsScene() { }
	public void ShowTrophiesScene() { }
	public void ShowAchievementsScene() { }
	public void ShowPreviousScene() { }
}
