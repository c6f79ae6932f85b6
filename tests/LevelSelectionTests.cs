/*
 * Checks the level selection screen for level pack 2 against saved player progress. The
 * constructor registers Build as the scene builder, records completions and unlocks for levels 201
 * to 203, saves the play-time stats choice and opens the scene, so every test starts on a built
 * screen. Build wires the scene GUI, a three-way stats switch and a level button prefab whose
 * icons start hidden. Shown condenses a button's visible parts into a string that the tests
 * compare.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
	private LevelSelectionSceneGUI gui;
	private GUILevelsStatsSwitch stats;

	public LevelSelectionTests()
	{
		Host.RegisterScene("LevelSelection", Build);
		PlayerDataManager player = PlayerDataManager.Instance;
		// Level 201 is completed in the starting mode, then again in mode 3; the first button
		// later shows only the mode 3 icon and a time of 00:10, not 00:25.
		player.CompleteLevelWithID(201, 10f);
		player.SetGameModeID(3);
		player.CompleteLevelWithID(201, 25f);
		player.CompleteLevelWithID(202, 30f, true);
		player.UnlockLevelWithID(202);
		player.UnlockLevelWithID(203);
		player.SetLevelSelectScreenStatsType(GUILevelButtonStatsType.PlayTime);
		ScenesManager.Instance.ShowLevelSelectionScene(2);
		Host.Step();
	}

	private void Build()
	{
		UIRoot root = Ui.Root();
		GameObject go = Ui.Child(root.gameObject, "Level Selection");
		gui = go.AddComponent<LevelSelectionSceneGUI>();
		gui.ngui = root;
		gui.levelButtonsContainer = Ui.Child(go, "Levels");
		gui.positioningSettings = new LevelSelectionSceneGUIButtonsPositionSettings { rows = 2, columns = 3 };
		stats = Ui.Add<GUILevelsStatsSwitch>(go, "Stats");
		stats.buttons = new string[] { "Stars", "Time", "Score" }.Select(name => Ui.Button(stats.gameObject, name, go, "StatsSwitchButtonClick")).ToArray();
		stats.hovers = stats.buttons.Select(b => Ui.Child(b, "Hover")).ToArray();
		Ui.Button(go, "Back", go, "BackButtonClick");
		Ui.Button(go, "GameMode", go, "GameModeButtonClick");

		GameObject prefab = Host.NewPrefab("Level");
		prefab.AddComponent<UIButton>();
		GUILevelButton button = prefab.AddComponent<GUILevelButton>();
		button.labelLevelNumber = Ui.Add<UILabel>(prefab, "Number");
		button.labelScore = Ui.Add<UILabel>(prefab, "Score");
		button.labelTime = Ui.Add<UILabel>(prefab, "Time");
		button.lockIcon = Icon(prefab, "Lock");
		button.hintIcon = Icon(prefab, "Hint");
		button.iconPause = Icon(prefab, "Pause");
		button.completionIcons = new int[] { 1, 2, 3 }.Select(id => new GUILevelButtonCompletionIcon { gameModeId = id, icon = Icon(prefab, "Mode " + id) }).ToArray();
		button.starsContainer = Ui.Child(prefab, "Stars");
		button.stars = Enumerable.Range(0, 3).Select(i => new GUILevelButtonStarsDisplay { starIconEnabled = Icon(button.starsContainer, "On"), starIconDisabled = Ui.Add<UISprite>(button.starsContainer, "Off") }).ToArray();
		gui.levelButtonPrefab = button;
	}

	private static UISprite Icon(GameObject parent, string name)
	{
		UISprite icon = Ui.Add<UISprite>(parent, name);
		icon.gameObject.SetActive(false);
		return icon;
	}

	private GUILevelButton[] Buttons()
	{
		return gui.levelButtonsContainer.GetComponentsInChildren<GUILevelButton>();
	}

	// Which of number, lock, hint, mode 1-3 icons, score, time and stars the button shows.
	private static string Shown(GUILevelButton button)
	{
		// Nine flags in this order: number, lock, hint, mode 1, mode 2, mode 3, score, time,
		// stars; for example 100001010 means number, mode 3 icon and time are visible.
		GameObject[] parts = new GameObject[] { button.labelLevelNumber.gameObject, button.lockIcon.gameObject, button.hintIcon.gameObject }
			.Concat(button.completionIcons.Select(c => c.icon.gameObject))
			.Concat(new GameObject[] { button.labelScore.gameObject, button.labelTime.gameObject, button.starsContainer }).ToArray();
		return string.Concat(parts.Select(p => p.activeSelf ? "1" : "0"));
	}

	[Fact]
	public void ButtonsShowLockCompletionOfTheHighestModeHintAndTheSavedStats()
	{
		Assert.Empty(Host.Errors);
		GUILevelButton[] buttons = Buttons();
		// Expected: level 1 completed in mode 3 with its time, level 2 with its hint icon, level 3
		// unlocked but plain, level 4 locked.
		Assert.Equal(new[] { "100001010", "101000000", "100000000", "010000000" }, buttons.Select(Shown));
		Assert.Equal(new[] { "1", "2", "3", "4" }, buttons.Select(b => b.labelLevelNumber.text));
		Assert.Equal(new[] { "00:10", "2,150" }, new[] { buttons[0].labelTime.text, buttons[0].labelScore.text });
		Assert.Equal(3, buttons[0].stars.Count(s => s.starIconEnabled.gameObject.activeSelf && !s.starIconDisabled.gameObject.activeSelf));
		Assert.False(buttons[3].GetComponent<UIButton>().isEnabled);
		// Three columns per row, so the fourth button wraps back to x -100.
		Assert.Equal(new[] { -100f, 0, 100, -100 }, buttons.Select(b => b.transform.localPosition.x));
		// The saved PlayTime choice lights the hover of the middle Time button.
		Assert.Equal(new[] { false, true, false }, stats.hovers.Select(h => h.activeSelf));
	}

	[Fact]
	public void StatsSwitchChangesAndSavesTheShownStats()
	{
		Ui.Click(stats.buttons[2]);
		Assert.Equal(GUILevelButtonStatsType.Score, PlayerDataManager.Instance.GetLevelSelectScreenStatsType());
		// Score replaces time as the shown stat, moving the set flag from position eight to seven:
		// 100001100.
		Assert.Equal(new[] { "100001100", "101000000" }, Buttons().Take(2).Select(Shown));
		Assert.Equal(new[] { false, false, true }, stats.hovers.Select(h => h.activeSelf));
		Ui.Click(stats.buttons[0]);
		// Stars shows only the star container, the ninth flag.
		Assert.Equal("100001001", Shown(Buttons()[0]));
		Assert.Equal(GUILevelButtonStatsType.Stars, PlayerDataManager.Instance.GetLevelSelectScreenStatsType());
	}

	[Theory]
	[InlineData("Level", "Game", 2)]
	[InlineData("GameMode", "GameModeSelection", 0)]
	[InlineData("Back", "LevelpackSelection", 0)]
	public void ButtonsOpenTheirScenes(string button, string scene, int levelIndex)
	{
		// The fourth button is locked and disabled, so the scene and level asserted below come
		// only from the second click.
		Ui.Click(Buttons()[3].gameObject);
		Ui.Click(button == "Level" ? Buttons()[2].gameObject : GameObject.Find(button));
		Host.Step();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(2, ScenesManager.Instance.GetLevelpackData().GetLevelpackID());
		// The level index is zero-based: the third button gives 2, while the other buttons leave
		// it at 0 and the pack stays 2.
		Assert.Equal(levelIndex, ScenesManager.Instance.GetLevelpackData().GetLevelIndex());
	}
}
