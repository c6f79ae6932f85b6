/*
 * Builds a minimal options scene by hand, wires its GUI component's fields and buttons, opens it
 * through the scenes manager, and checks what it shows and does. OpenOptions registers the scene
 * builder before ShowOptionsScene, so the builder runs when that scene loads, then steps once so
 * the GUI starts. Buttons send <name>ButtonClick messages to the GUI object, so each click calls
 * the handler of that name. Tests then read the shared gui field and the player data and audio
 * singletons to check state.
 */
using UnityEngine;
using Xunit;

public class OptionsTests : GameTest
{
	/// <summary>
	/// Set by the scene builder when the options scene loads; it stays null until OpenOptions runs.
	/// </summary>
	private OptionsSceneGUI gui;

	private void OpenOptions()
	{
		Host.RegisterScene("Options", () => {
			UIRoot root = Ui.Root();
			gui = Ui.Add<OptionsSceneGUI>(root.gameObject, "Options");
			GameObject go = gui.gameObject;
			gui.ngui = root;
			gui.card = Ui.Add<UITexture>(go, "Card");
			gui.cardImagesPaths = Ui.ImagesPaths();
			gui.mainPanel = Ui.Add<UIPanel>(go, "Main");
			gui.confirmPanel = Ui.Add<UIPanel>(go, "Confirm");
			// The confirm panel starts hidden, and the reset test expects it hidden again after
			// Yes or No.
			gui.confirmPanel.gameObject.SetActive(false);
			gui.rotationSpeedSlider = Ui.Add<UISlider>(gui.mainPanel.gameObject, "Slider");
			// Slider changes report to the GUI object, which is how moving the slider saves the
			// speed modifier in the first test.
			gui.rotationSpeedSlider.eventReceiver = go;
			gui.soundButton = ToggleButton("Sound");
			gui.musicButton = ToggleButton("Music");
			// Each name maps to a handler on the GUI, such as BackButtonClick.
			foreach (string name in new[] { "Back", "Reset", "Language", "Credits" })
			{
				Ui.Button(gui.mainPanel.gameObject, name, go, name + "ButtonClick");
			}
			Ui.Button(gui.confirmPanel.gameObject, "Yes", go, "ConfirmYesButtonClick");
			Ui.Button(gui.confirmPanel.gameObject, "No", go, "ConfirmNoButtonClick");
		});
		ScenesManager.Instance.ShowOptionsScene();
		Host.Step();
	}

	/// <summary>
	/// Builds a sound or music button whose state label starts empty; the GUI is expected to fill
	/// it with On or Off.
	/// </summary>
	private GUIOptionsAudoToggleButton ToggleButton(string name)
	{
		GameObject button = Ui.Button(gui.mainPanel.gameObject, name, gui.gameObject, name + "ButtonClick");
		GUIOptionsAudoToggleButton toggle = button.AddComponent<GUIOptionsAudoToggleButton>();
		toggle.label = Ui.Label(button, name + " State", "", LocalizationPages.OptionsScreen);
		return toggle;
	}

	[Fact]
	public void OptionsShowCardSavedSpeedAndAudioStatesAndSaveAMovedSlider()
	{
		PlayerDataManager.Instance.SetRotationSpeedModifier(0.5f);
		BPAudioManager.Instance.DisableMusic();
		OpenOptions();
		Assert.Equal("card_architect", gui.card.mainTexture.name);
		// Both pairs fit the linear mapping slider = (modifier + 1) / 2: a modifier of 0.5 shows
		// 0.75, and a slider of 0.25 maps back to -0.5.
		Assert.Equal(0.75f, gui.rotationSpeedSlider.sliderValue);
		Assert.Equal("On", gui.soundButton.label.text);
		Assert.Equal("Off", gui.musicButton.label.text);
		gui.rotationSpeedSlider.sliderValue = 0.25f;
		Assert.Equal(-0.5f, PlayerDataManager.Instance.GetRotationSpeedModifier());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AudioTogglesSwitchAudioSavedStateAndButtons()
	{
		OpenOptions();
		Ui.Click(GameObject.Find("Sound"));
		Ui.Click(GameObject.Find("Music"));
		Assert.Equal("Off", gui.soundButton.label.text);
		Assert.Equal("Off", gui.musicButton.label.text);
		// Each click flips both the audio manager and the saved player state, and the label
		// follows.
		Assert.False(BPAudioManager.Instance.IsSoundEnabled() || BPAudioManager.Instance.IsMusicEnabled());
		Assert.False(PlayerDataManager.Instance.GetSoundState() || PlayerDataManager.Instance.GetMusicState());
		Ui.Click(GameObject.Find("Sound"));
		Assert.Equal("On", gui.soundButton.label.text);
		Assert.True(BPAudioManager.Instance.IsSoundEnabled() && PlayerDataManager.Instance.GetSoundState());
	}

	[Fact]
	public void ResetAsksFirstNoKeepsProgressYesResetsIt()
	{
		PlayerDataManager.Instance.UnlockTrophyWithID(5);
		OpenOptions();
		Ui.Click(GameObject.Find("Reset"));
		// Reset only opens the confirmation and hides the main panel; progress is cleared only on
		// Yes.
		Assert.False(gui.mainPanel.gameObject.activeSelf);
		Ui.Click(GameObject.Find("No"));
		Assert.True(gui.mainPanel.gameObject.activeSelf && !gui.confirmPanel.gameObject.activeSelf);
		Assert.True(PlayerDataManager.Instance.IsTrophyUnlockedWithID(5));
		Ui.Click(GameObject.Find("Reset"));
		Ui.Click(GameObject.Find("Yes"));
		Assert.True(gui.mainPanel.gameObject.activeSelf && !gui.confirmPanel.gameObject.activeSelf);
		Assert.False(PlayerDataManager.Instance.IsTrophyUnlockedWithID(5));
	}

	[Theory]
	[InlineData("Language", "Language")]
	[InlineData("Credits", "Credits")]
	[InlineData("Back", "MainMenu")]
	public void ButtonsOpenTheirScenes(string button, string scene)
	{
		OpenOptions();
		Ui.Click(GameObject.Find(button));
		// The step lets the requested scene load before its name is read.
		Host.Step();
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
