using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class LoadingAndMainMenuTests : GameTest
{
	private UILabel copyright;

	[Fact]
	public void LoadingSceneLocalizesItsLabels()
	{
		UILabel label = null;
		// Host.Build builds the scene directly, and the step after it lets LoadingSceneGUI
		// localize the label.
		Host.Build(() => {
			UIRoot root = Ui.Root();
			label = Ui.Label(root.gameObject, "Loading", "LABEL_LOADING", LocalizationPages.General);
			Ui.Add<LoadingSceneGUI>(root.gameObject, "Loading GUI");
		});
		Host.Step();
		Assert.Equal("Loading...", label.text);
	}

	// The main menu scene, opened through ScenesManager; its sign-in button slides in from below.
	private void OpenMenu()
	{
		Host.RegisterScene("MainMenu", () => {
			UIRoot root = Ui.Root();
			GameObject menu = Ui.Child(root.gameObject, "Main Menu");
			MainSceneGUI gui = menu.AddComponent<MainSceneGUI>();
			gui.ngui = root;
			gui.gameQuitPopupPrefab = Ui.Popup<GameQuitPopup>("LABEL_QUIT");
			GameObject popup = gui.gameQuitPopupPrefab.gameObject;
			Ui.Button(popup, "Yes", popup, "YesButtonClick");
			Ui.Button(popup, "No", popup, "NoButtonClick");
			copyright = gui.copyrightsLabel = Ui.Label(menu, "Copyright", "LABEL_COPYRIGHT", LocalizationPages.MainMenu);
			foreach (string name in new[] { "Play", "Trophies", "Options", "Achievements", "Leaderboards", "Facebook", "Quit", "MacAppStore" })
			{
				Ui.Button(menu, name, menu, name + "ButtonClick");
			}
			GameObject signIn = Ui.Button(menu, "Sign In", menu, "GooglePlayGameServicesButtonClick");
			// Resting at y 100 with a start shift of -300; the sign-in test expects it there after
			// 1.5 seconds and at -200 once clicked.
			signIn.transform.localPosition = new Vector3(0, 100, 0);
			signIn.AddComponent<GUIAnimationStartShift>().shift = new Vector3(0, -300, 0);
			signIn.AddComponent<GUIGooglePlayGameServicesButton>();
		});
		ScenesManager.Instance.ShowMainMenuScene();
		Host.Step();
	}

	[Fact]
	public void MainMenuStartsMusicVersionAndServices()
	{
		OpenMenu();
		Assert.Contains("Log: Updating player data.", Host.Logs);
		Assert.True(BPAudioManager.Instance.IsMusicPlaying());
		Assert.Equal("menu", BPAudioManager.Instance.GetComponent<AudioSource>().clip.name);
		Assert.Equal("© 2014, all rights reserved, v1.0.4 (1020)", copyright.text);
		Assert.True(PlayGameServices.initialized);
		Assert.True(FlurryAndroid.sessionActive);
		Assert.Equal(1, PlayHaven.PlayHavenManager.notificationsOpened);
		Assert.Contains(FlurryAndroid.loggedEvents, e => e.Key == "Main Menu - Open screen");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MainMenuLeavesPlayingMusicAlone()
	{
		// Music already playing before the menu opens is kept rather than replaced by the menu
		// track.
		BPAudioManager.Instance.PlayMusic("Music/houses");
		OpenMenu();
		Assert.Equal("houses", BPAudioManager.Instance.GetComponent<AudioSource>().clip.name);
	}

	[Theory]
	[InlineData("Play", "LevelpackSelection", null)]
	[InlineData("Trophies", "Trophies", null)]
	[InlineData("Options", "Options", null)]
	[InlineData("Achievements", "MainMenu", "achievements")]
	[InlineData("Leaderboards", "MainMenu", "leaderboards")]
	public void MenuButtonsOpenScenesAndOverlays(string button, string scene, string overlay)
	{
		OpenMenu();
		Ui.Click(GameObject.Find(button));
		Host.Step();
		Assert.Equal(scene, Application.loadedLevelName);
		// Every menu button leaves level pack 1 selected.
		Assert.Equal(1, ScenesManager.Instance.GetLevelpackData().GetLevelpackID());
		// Only Achievements and Leaderboards show a Play Games overlay, and with them the scene
		// stays MainMenu.
		Assert.Equal(overlay == null ? new string[0] : new[] { overlay }, PlayGameServices.shownOverlays);
	}

	[Theory]
	[InlineData("Facebook", "facebook.com", 1, true)]
	[InlineData("MacAppStore", "itunes.apple.com", 2, false)]
	public void LinkButtonsOpenTheirLinks(string button, string site, int links, bool facebookTrophy)
	{
		OpenMenu();
		Ui.Click(GameObject.Find(button));
		Assert.Equal(links, Host.OpenedURLs.Count(url => url.Contains(site)));
		// With both counts equal, every opened URL is on the expected site: one for Facebook, two
		// for the Mac App Store button.
		Assert.Equal(links, Host.OpenedURLs.Count);
		// Trophy 5 is unlocked by the Facebook button and not by the other link.
		Assert.Equal(facebookTrophy, PlayerDataManager.Instance.IsTrophyUnlockedWithID(5));
	}

	[Fact]
	public void QuitPopupNoClosesYesSavesAndQuits()
	{
		OpenMenu();
		Ui.Click(GameObject.Find("Quit"));
		GameObject popup = GameObject.Find("GameQuitPopup(Clone)");
		Assert.NotNull(popup.GetComponent<GameQuitPopup>());
		Host.Step();
		Ui.Click(GameObject.Find("No"));
		// 1.5 seconds lets the popup close and be destroyed while the game keeps running.
		Run(1.5f);
		Assert.True(popup == null);
		Assert.False(Host.QuitRequested);

		Ui.Click(GameObject.Find("Quit"));
		Host.Step();
		Ui.Click(GameObject.Find("Yes"));
		Assert.True(Host.QuitRequested);
		// Yes writes the player save file into saveFolder as it quits.
		Assert.True(File.Exists(Path.Combine(saveFolder, GlobalSettings.Instance.GetPlayerSaveDataFilename())));
	}

	[Fact]
	public void SignInButtonSignsInSlidesAwayAndIsGoneOnceSignedIn()
	{
		OpenMenu();
		GameObject signIn = GameObject.Find("Sign In");
		Run(1.5f);
		Assert.Equal(new Vector3(0, 100, 0), signIn.transform.localPosition);
		Ui.Click(signIn);
		Run(1.5f);
		Assert.Equal("local_player", PlayGameServices.signedInPlayerId);
		// After the click and 1.5 seconds it has moved by the -300 shift: 100 - 300 = -200.
		Assert.Equal(new Vector3(0, -200, 0), signIn.transform.localPosition);

		ScenesManager.Instance.ShowMainMenuScene();
		Host.Step();
		// Opening the menu again once signed in builds no sign-in button, while the rest of the
		// menu is still built.
		Assert.Null(GameObject.Find("Sign In"));
		Assert.NotNull(GameObject.Find("Play"));
	}
}
