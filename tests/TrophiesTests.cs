/*
 * Builds the trophies scene by hand, opens it through the scene manager with trophy 3 unlocked,
 * and checks the pages it lays out, the label texts, the arrows and the analytics event for each
 * page viewed. Shown runs a second of game time and joins what is on screen with the last logged
 * is_locked value, so each check reads one line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrophiesTests : GameTest
{
	private TrophiesSceneGUI gui;

	public TrophiesTests()
	{
		Host.RegisterScene("Trophies", Build);
		PlayerDataManager.Instance.UnlockTrophyWithID(3);
		// Analytics is started so the viewed trophies' events reach FlurryAndroid.loggedEvents,
		// which Shown reads.
		AnalyticsManager.Instance.InitAPI();
		ScenesManager.Instance.ShowTrophiesScene();
		Host.Step();
	}

	private void Build()
	{
		UIRoot root = Ui.Root("trophy_tutorial", "trophy_houses", "trophy_machines", "trophy_all_packs", "trophy_facebook", "trophy_recommendation", "trophy_locked");
		GameObject go = Ui.Child(root.gameObject, "Trophies");
		gui = go.AddComponent<TrophiesSceneGUI>();
		gui.ngui = root;
		gui.trophiesContainer = Ui.Add<GUITrophiesContainer>(go, "Pages");
		gui.previousPageButton = Ui.Button(go, "Previous", go, "PreviousPageButtonClick").AddComponent<GUIPageNavigationButton>();
		gui.nextPageButton = Ui.Button(go, "Next", go, "NextPageButtonClick").AddComponent<GUIPageNavigationButton>();
		Ui.Button(go, "Back", go, "BackButtonClick");
		gui.trophyTitleLabel = Ui.Label(go, "Title", "", LocalizationPages.Trophies);
		gui.trophyDescriptionLabel = Ui.Label(go, "Description", "", LocalizationPages.Trophies);
		// The locked icon name is one of the root's image titles, so locked trophies can load it.
		gui.lockedTrophyIconFilename = "trophy_locked";
		gui.lockedTrophyTitle = "TITLE_TROPHY_LOCKED";
		GameObject prefab = Host.NewPrefab("Trophy");
		GUITrophy trophy = prefab.AddComponent<GUITrophy>();
		trophy.icon = Ui.Add<UITexture>(prefab, "Icon");
		gui.trophyPrefab = trophy;
	}

	// Title, description, arrows shown and the viewed trophy's "is_locked" in the analytics.
	private string Shown()
	{
		Run(1f);
		string logged = FlurryAndroid.loggedEvents.Last(e => e.Value.ContainsKey("is_locked")).Value["is_locked"];
		return string.Join("|", gui.trophyTitleLabel.text, gui.trophyDescriptionLabel.text,
			gui.previousPageButton.gameObject.activeSelf, gui.nextPageButton.gameObject.activeSelf, logged);
	}

	[Fact]
	public void OnePagePerTrophyLockedOnesWithTheLockedIconAndTitleTurnedByArrows()
	{
		Assert.Empty(Host.Errors);
		GUITrophy[] trophies = gui.trophiesContainer.GetComponentsInChildren<GUITrophy>();
		// Only trophy 3, on the second page, is unlocked, so every other page shows the locked
		// icon.
		Assert.Equal(new[] { "trophy_locked", "trophy_houses", "trophy_locked", "trophy_locked", "trophy_locked", "trophy_locked" }, trophies.Select(t => t.icon.mainTexture.name));
		Assert.Equal(new[] { 2, 3, 4, 1, 5, 11 }, trophies.Select(t => t.GetID()));
		// Pages sit one root width apart: 0, 1024, and so on up to 5120.
		Assert.Equal(Enumerable.Range(0, 6).Select(i => 1024f * i), trophies.Select(t => t.transform.localPosition.x));
		Assert.Equal("Locked trophy|Complete the tutorial|False|True|yes", Shown());
		Ui.Click(gui.nextPageButton.gameObject);
		Assert.Equal("Architect|Complete the Houses pack|True|True|no", Shown());
		// After one Next, the container has moved one page left.
		Assert.Equal(-1024f, gui.trophiesContainer.transform.localPosition.x, 1);
		for (int i = 0; i < 4; i++)
		{
			Ui.Click(gui.nextPageButton.gameObject);
		}
		// Four more clicks reach the sixth and last page, where the Next arrow hides.
		Assert.Equal("Locked trophy|Recommend the game to a friend|True|False|yes", Shown());
		Ui.Click(gui.previousPageButton.gameObject);
		Assert.Equal("Locked trophy|Visit our Facebook page|True|True|yes", Shown());
		Ui.Click(GameObject.Find("Back"));
		Host.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
