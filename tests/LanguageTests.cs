/*
 * Drives the language selection screen as a player reaches it from Options.
 * OpenLanguageFromOptions registers a scene builder that wires the screen's button container, a
 * button prefab with a localized label, grid settings and a Back button. It then opens Options and
 * the language scene and collects the spawned buttons into the buttons field, which every test
 * fills this way before reading it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
	private GUILanguageButton[] buttons;

	// Options, then the language scene, as the player reaches it.
	private void OpenLanguageFromOptions()
	{
		GameObject container = null;
		Host.RegisterScene("Language", () => {
			UIRoot root = Ui.Root();
			LanguageSceneGUI gui = Ui.Add<LanguageSceneGUI>(root.gameObject, "Language");
			// container is captured from inside the builder, which runs only when the scene loads,
			// so it is read only after Host.Step.
			container = gui.buttonsContainer = Ui.Child(root.gameObject, "Buttons");
			GameObject prefab = Host.NewPrefab("Language Button");
			UILabel label = Ui.Label(prefab, "Title", "", LocalizationPages.LanguageSelectionScreen);
			gui.languageButtonPrefab = prefab.AddComponent<GUILanguageButton>();
			gui.languageButtonPrefab.label = label;
			gui.buttonsPositioning = new GUILanguageButtonsPositioningSettings { startPoint = new Vector2(-100, 100), rows = 4, shift = new Vector2(200, -50), offset = new Vector2(10, 0) };
			Ui.Button(root.gameObject, "Back", gui.gameObject, "BackButtonClick");
		});
		AnalyticsManager.Instance.InitAPI();
		ScenesManager.Instance.ShowOptionsScene();
		ScenesManager.Instance.ShowLanguageSelectionScene();
		Host.Step();
		buttons = container.GetComponentsInChildren<GUILanguageButton>();
	}

	[Fact]
	public void OneButtonPerLanguageInItsGridTitledInItsOwnLanguage()
	{
		OpenLanguageFromOptions();
		Assert.Equal(new[] { "English", "Deutsch", "Français", "Italiano", "Español", "Português", "Русский" }, buttons.Select(b => b.label.text));
		// Grid trace: start plus offset puts button 0 at (-90, 100); with four rows, button 3 sits
		// three rows down at 100 - 3*50 = -50; button 4 starts the second column at -90 + 200 =
		// 110.
		Assert.Equal(new Vector3(-90, 100, 0), buttons[0].transform.localPosition);
		Assert.Equal(new Vector3(-90, -50, 0), buttons[3].transform.localPosition);
		Assert.Equal(new Vector3(110, 100, 0), buttons[4].transform.localPosition);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ChoiceSwitchesStringsKeepsItAndGoesBack()
	{
		OpenLanguageFromOptions();
		Ui.Click(buttons[1].gameObject);
		Host.Step();
		Assert.Equal("Options", Application.loadedLevelName);
		Assert.Contains(FlurryAndroid.loggedEvents, e => e.Key == "Language Screen - Click button" && e.Value["button"] == "German button");
		Assert.Equal("Zurück", LocalizationManager.Instance.Get("BUTTON_BACK", LocalizationPages.General));
		PlayerDataManager.Instance.Save();
		// German, the second button, is kept as language ID 2 across a save and reload.
		Assert.Equal(2, PlayerDataManager.Instance.Load().GetLanguageID());
	}

	[Fact]
	public void BackGoesToThePreviousSceneUnchanged()
	{
		OpenLanguageFromOptions();
		Ui.Click(GameObject.Find("Back"));
		Host.Step();
		Assert.Equal("Options", Application.loadedLevelName);
		Assert.Equal("Back", LocalizationManager.Instance.Get("BUTTON_BACK", LocalizationPages.General));
	}
}
