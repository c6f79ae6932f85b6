/*
 * Drives the scene, audio and localization singletons the way menus would, and checks what they
 * leave behind. The tests cover which scene and levelpack the history returns to, which audio
 * changes raise events, what a save restores once the managers are made again, and when a disabled
 * localizer still rewrites its label.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScenesAudioAndLocalizeTests : GameTest
{
	private static void AssertScene(string scene, int levelpack)
	{
		// One step lets a requested scene load take effect before its name is read.
		Host.Step();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(levelpack, ScenesManager.Instance.GetLevelpackData().GetLevelpackID());
	}

	[Fact]
	public void ScenesManagerGoesBackThroughHistoryWithEachScenesPack()
	{
		ScenesManager scenes = ScenesManager.Instance;
		scenes.ShowMainMenuScene();
		scenes.ShowLevelpackSelectionScene(1);
		scenes.ShowLevelSelectionScene(2);
		scenes.ShowGameplayScene(2, 3);
		Assert.Equal(3, scenes.GetLevelpackData().GetLevelIndex());
		scenes.ShowLevelSelectionScene(2);
		scenes.ShowGameModeSelectionScene();
		// The history holds MainMenu, LevelpackSelection, LevelSelection, Gameplay,
		// LevelSelection, GameModeSelection; going back from the last lands on LevelSelection with
		// pack 2.
		scenes.ShowPreviousScene();
		AssertScene("LevelSelection", 2);
		scenes.ShowLevelpackSelectionScene();
		AssertScene("LevelpackSelection", 2);
		scenes.ShowPreviousScene();
		AssertScene("MainMenu", 1);
		// Going back from the first entry leaves the main menu in place.
		scenes.ShowPreviousScene();
		AssertScene("MainMenu", 1);
	}

	[Fact]
	public void AudioStatesRaiseEventsOnlyOnChangeAndMusicFollowsThem()
	{
		BPAudioManager audio = BPAudioManager.Instance;
		List<string> events = new List<string>();
		audio.soundStateUpdate += state => events.Add("sound " + state);
		audio.musicStateUpdate += state => events.Add("music " + state);
		// Sound starts enabled, so this call raises nothing. Only the toggle and the later music
		// calls change a state, which gives the three expected events.
		audio.EnableSound();
		Assert.False(audio.ToggleSound());
		audio.DisableSound();
		audio.DisableMusic();
		audio.PlayMusic("Music/menu");
		Assert.False(audio.IsMusicPlaying());
		Assert.True(audio.ToggleMusic());
		Assert.True(audio.IsMusicPlaying());
		Assert.Equal(new[] { "sound False", "music False", "music True" }, events);
	}

	[Fact]
	public void SavedAudioStatesAndLanguageAreAppliedOnTheNextStart()
	{
		PlayerDataManager.Instance.ChangeLanguage(3);
		BPAudioManager.Instance.ToggleSound();
		BPAudioManager.Instance.ToggleMusic();
		PlayerDataManager.Instance.Save();
		// Destroying the audio object and stepping makes the next Instance a new manager, which
		// has to read its states from the save.
		Object.Destroy(BPAudioManager.Instance.gameObject);
		Host.Step();

		new PlayerDataManager();
		Assert.False(BPAudioManager.Instance.IsSoundEnabled());
		Assert.False(BPAudioManager.Instance.IsMusicEnabled());
		Assert.Equal("Oui", LocalizationManager.Instance.Get("BUTTON_YES", LocalizationPages.General));
	}

	[Theory]
	[InlineData(false, "Set by its script")]
	[InlineData(true, "Play")]
	public void DisabledLocalizeKeepsItsTextUnlessForced(bool force, string text)
	{
		UILabel label = null;
		Host.Build(() => label = Ui.Label(Ui.Root().gameObject, "Label", "BUTTON_PLAY", LocalizationPages.MainMenu));
		BPLocalize localize = label.GetComponent<BPLocalize>();
		localize.enabled = false;
		label.text = "Set by its script";
		// LocalizeNGUI leaves the disabled component alone; only the forced Localize call rewrites
		// the text.
		LocalizationManager.Instance.LocalizeNGUI();
		if (force)
		{
			localize.Localize(LocalizationManager.Instance, true);
		}
		Assert.Equal(text, label.text);
	}
}
