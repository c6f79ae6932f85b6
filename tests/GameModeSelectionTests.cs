/*
 * Opens game mode selection as a player reaches it, from the level selection of pack 2. The scene
 * is built by a callback registered with Host and filled with clones of a button prefab, one for
 * each game mode. The tests check the stars label and each button's title, icon, lock, current
 * marker and position. They also check that a mode button or Back returns to the same pack's level
 * selection, and which mode is then current.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameModeSelectionTests : GameTest
{
	/// <summary>
	/// Both fields are filled when the registered scene callback runs, not when this method is
	/// called.
	/// </summary>
	private UILabel stars;
	private GUIGameModeButton[] buttons;

	// Level selection of pack 2, then game mode selection, as the player reaches it.
	private void OpenFromLevelSelection()
	{
		GameObject container = null;
		// The callback runs when the scene loads, so container and stars are only set after the
		// Host.Step below.
		Host.RegisterScene("GameModeSelection", () => {
			UIRoot root = Ui.Root();
			GameModeSelectionSceneGUI gui = Ui.Add<GameModeSelectionSceneGUI>(root.gameObject, "Game Modes");
			container = gui.gameModeButtonsContainer = Ui.Child(root.gameObject, "Buttons");
			stars = gui.starsNumberLabel = Ui.Add<UILabel>(root.gameObject, "Stars");
			gui.gameModeButtonPrefab = ButtonPrefab();
			Ui.Button(root.gameObject, "Back", gui.gameObject, "BackButtonClick");
		});
		// Level selection comes first so that ScenesManager holds pack 2, which the Back test
		// later expects to return to.
		ScenesManager.Instance.ShowLevelSelectionScene(2);
		ScenesManager.Instance.ShowGameModeSelectionScene();
		Host.Step();
		// The clones exist only after the scene has loaded and the GUI has laid out its buttons.
		buttons = container.GetComponentsInChildren<GUIGameModeButton>();
	}

	private static GUIGameModeButton ButtonPrefab()
	{
		// The optional parts (locked icon, play button, current marker) start inactive, so the
		// asserts only see what the scene itself turns on.
		GameObject prefab = Host.NewPrefab("Game Mode Button");
		GUIGameModeButton button = prefab.AddComponent<GUIGameModeButton>();
		prefab.AddComponent<UIButton>();
		button.icon = Ui.Add<UISprite>(prefab, "Icon");
		button.lockedIcon = Ui.Add<UISprite>(prefab, "Locked Icon");
		button.lockedIcon.gameObject.SetActive(false);
		button.labelTitle = Ui.Label(prefab, "Title", "", LocalizationPages.GameModeSelectionScreen);
		button.labelDescription = Ui.Label(prefab, "Description", "", LocalizationPages.GameModeSelectionScreen);
		button.playButton = Ui.Child(prefab, "Play");
		button.playButton.SetActive(false);
		button.currentMarker = Ui.Child(prefab, "Current");
		button.currentMarker.SetActive(false);
		return button;
	}

	// Three stars for the first tutorial level; advanced unlocked and current, pro locked.
	private static void Progress()
	{
		// Level 101 finished in 5 s is expected to earn three stars, the "3" shown in the label.
		PlayerDataManager.Instance.CompleteLevelWithID(101, 5);
		PlayerDataManager.Instance.UnlockGameModeWithID(2);
		PlayerDataManager.Instance.SetGameModeID(2);
	}

	[Fact]
	public void ShowsStarsAndOneButtonPerModeLockedAndCurrent()
	{
		Progress();
		OpenFromLevelSelection();
		Assert.Equal("3", stars.text);
		Assert.Equal(new[] { "Normal", "Advanced", "Locked" }, buttons.Select(b => b.labelTitle.text));
		Assert.Equal("mode_normal", buttons[0].icon.spriteName);
		Assert.Equal("Collect 15 stars to unlock", buttons[2].labelDescription.text);
		Assert.False(buttons[2].GetComponent<UIButton>().isEnabled);
		Assert.True(buttons[2].lockedIcon.gameObject.activeSelf && !buttons[2].icon.gameObject.activeSelf);
		Assert.Equal(new[] { false, true, false }, buttons.Select(b => b.currentMarker.activeSelf));
		Assert.Equal(new[] { false, true, false }, buttons.Select(b => b.playButton.activeSelf));
		// The three buttons sit 280 apart, centred on x = 0.
		Assert.Equal(new[] { -280f, 0, 280 }, buttons.Select(b => b.transform.localPosition.x));
		// The locked pro button is disabled, so clicking it leaves mode 2 current.
		Ui.Click(buttons[2].gameObject);
		Assert.Equal(2, PlayerDataManager.Instance.GetCurrentGameModeID());
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("Game Mode Button(Clone)", 1)]
	[InlineData("Back", 2)]
	public void ChoiceOrBackReturnsToLevelSelectionOfThePack(string button, int mode)
	{
		Progress();
		OpenFromLevelSelection();
		Ui.Click(GameObject.Find(button));
		Host.Step();
		Assert.Equal(mode, PlayerDataManager.Instance.GetCurrentGameModeID());
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(2, ScenesManager.Instance.GetLevelpackData().GetLevelpackID());
	}
}
