/*
 * Checks that the localization singleton returns English strings at first and German ones after a
 * language change, on every page. It also checks that relocalizing the UI rewrites only labels
 * whose localize component is enabled. Finally, it checks that a language saved through player
 * data takes effect when a new player data manager is built. The first assertion of each string
 * case relies on the manager starting in English.
 */
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest
{
	/// <summary>
	/// Reads the singleton on every access, so each test sees whatever instance is current at that
	/// moment.
	/// </summary>
	private static LocalizationManager Strings
	{
		get { return LocalizationManager.Instance; }
	}

	[Theory]
	[InlineData(LocalizationPages.General, "BUTTON_BACK", "Back", "Zurück")]
	[InlineData(LocalizationPages.MainMenu, "BUTTON_PLAY", "Play", "Spielen")]
	[InlineData(LocalizationPages.LevelPackSelectionScreen, "BUTTON_SHARE", "Share", "Teilen")]
	[InlineData(LocalizationPages.LevelSelectionScreen, "TITLE_LEVELS", "Levels", "Level")]
	[InlineData(LocalizationPages.OptionsScreen, "TITLE_OPTIONS", "Options", "Optionen")]
	[InlineData(LocalizationPages.GameScreen, "BUTTON_RESTART", "Restart", "Neustart")]
	[InlineData(LocalizationPages.GameModeSelectionScreen, "TITLE_GAME_MODE", "Game mode", "Spielmodus")]
	[InlineData(LocalizationPages.LevelNames, "cube", "Cube", "Würfel")]
	[InlineData(LocalizationPages.LevelPackNames, "LEVELPACK_HOUSES", "Houses", "Häuser")]
	[InlineData(LocalizationPages.Trophies, "TITLE_TROPHY_LOCKED", "Locked trophy", "Gesperrte Trophäe")]
	[InlineData(LocalizationPages.Achievements, "ACH_FIRST_STEPS", "First steps", "Erste Schritte")]
	[InlineData(LocalizationPages.LanguageSelectionScreen, "TITLE_LANGUAGE", "Language", "Sprache")]
	[InlineData(LocalizationPages.CreditsScreen, "TITLE_CREDITS", "Credits", "Mitwirkende")]
	[InlineData(LocalizationPages.Popups, "LABEL_RATE_ME", "Enjoying the game? Please rate it!", "Gefällt dir das Spiel? Bitte bewerte es!")]
	[InlineData(LocalizationPages.Tutorial, "TUTORIAL_STEP_1", "Drag to turn the drawing", "Ziehen, um die Zeichnung zu drehen")]
	[InlineData(LocalizationPages.Emails, "EMAIL_RECOMMEND_SUBJECT", "Try this puzzle game!", "Probier dieses Puzzlespiel!")]
	public void ChangeLanguageSwitchesTheStringsOfEveryPage(LocalizationPages page, string key, string english, string german)
	{
		// The English check comes before the switch, so each case also proves the starting
		// language.
		Assert.Equal(english, Strings.Get(key, page));
		Strings.ChangeLanguage("de");
		Assert.Equal(german, Strings.Get(key, page));
	}

	[Fact]
	public void LocalizeNGUIRelocalizesTheEnabledLabelsUnderEveryUIRoot()
	{
		// The labels are assigned inside the build callback, so they are declared outside it and
		// read after the step.
		UILabel play = null, houses = null, back = null, missing = null, formatted = null;
		Host.Build(() =>
		{
			GameObject menu = Ui.Child(Ui.Root().gameObject, "Panel");
			play = Ui.Label(menu, "Play", "BUTTON_PLAY", LocalizationPages.MainMenu);
			houses = Ui.Label(Ui.Child(menu, "Card"), "Title", "LEVELPACK_HOUSES", LocalizationPages.LevelPackNames);
			missing = Ui.Label(menu, "Missing", "NO_SUCH_KEY", LocalizationPages.MainMenu);
			formatted = Ui.Label(menu, "Stars", "LABEL_LEVEL_NUMBER", LocalizationPages.GameScreen);
			// Disabling the localize component and writing the text by hand makes this label the
			// control case: relocalizing must leave "3/9" untouched.
			formatted.GetComponent<BPLocalize>().enabled = false;
			formatted.text = "3/9";
			// This label sits directly under the root, not under the panel, so labels at both
			// depths must be reached.
			back = Ui.Label(Ui.Root().gameObject, "Back", "BUTTON_BACK", LocalizationPages.General);
		});
		Host.Step();

		Strings.ChangeLanguage("de");
		Strings.LocalizeNGUI();

		Assert.Equal("Spielen", play.text);
		Assert.Equal("Häuser", houses.text);
		Assert.Equal("Zurück", back.text);
		// A key with no entry leaves the key itself as the label text.
		Assert.Equal("NO_SUCH_KEY", missing.text);
		Assert.Equal("3/9", formatted.text);
	}

	[Fact]
	public void LanguageSavedByThePlayerIsAppliedOnTheNextStart()
	{
		// Index 2 is expected to select German, as the last assertion shows. Saving alone does not
		// change the live strings, as the next line checks.
		PlayerDataManager.Instance.ChangeLanguage(2);
		PlayerDataManager.Instance.Save();
		Assert.Equal("Play", Strings.Get("BUTTON_PLAY", LocalizationPages.MainMenu));

		// Building a new manager loads the saved data and applies its language, as on the next
		// start.
		new PlayerDataManager();

		Assert.Equal("Spielen", Strings.Get("BUTTON_PLAY", LocalizationPages.MainMenu));
	}
}
