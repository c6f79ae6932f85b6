/*
 * Checks the global popup manager: it refuses a second copy while one is current, and fades popups
 * in and out on real time while the time scale is zero. It also covers the hidden event, removal,
 * and the buttons of the rate and game mode popups. The constructor builds the UI root that every
 * popup is shown under, and Show steps once so the new popup starts. Prefab adds buttons that send
 * <name>ButtonClick to the popup itself, matching its handler names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupsTests : GameTest
{
	private UIRoot root;

	public PopupsTests()
	{
		Host.Build(() => root = Ui.Root());
	}

	// A popup prefab whose buttons send <name>ButtonClick to the popup.
	private static T Prefab<T>(string key, params string[] buttons) where T : GlobalPopup
	{
		T prefab = Ui.Popup<T>(key);
		foreach (string name in buttons)
		{
			Ui.Button(prefab.gameObject, name, prefab.gameObject, name + "ButtonClick");
		}
		return prefab;
	}

	private GlobalPopup Show(GlobalPopup prefab)
	{
		// Returns null when the same popup is already current, as the first two tests assert.
		GlobalPopup popup = GlobalPopupManager.Instance.ShowPopup(prefab, root);
		Host.Step();
		return popup;
	}

	[Fact]
	public void OnePopupPerIdFadesInOnRealTimeWithTimeStoppedThenFadesOutAndGoes()
	{
		GameQuitPopup prefab = Prefab<GameQuitPopup>("LABEL_QUIT");
		GlobalPopup popup = Show(prefab);
		bool hidden = false;
		popup.popupHidden += p => hidden = true;
		UIPanelAlpha panel = popup.GetComponent<UIPanelAlpha>();
		UILabel label = popup.GetComponentInChildren<UILabel>();
		// Popups are parented to the root's anchor, not to the root itself.
		Assert.Same(root.GetComponentInChildren<UIAnchor>().transform, popup.transform.parent);
		Assert.Equal("Quit the game?", label.text);
		Assert.Null(GlobalPopupManager.Instance.ShowPopup(prefab, root));
		// The popup is still fading in right after showing. The time scale is zero after 0.5 s, so
		// the fade must run on real time to reach alpha 1.
		Assert.True(panel.alpha < 1);
		Run(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, label.alpha);

		GlobalPopupManager.Instance.HideCurrentPopup();
		Run(0.5f);
		Assert.Equal(0f, label.alpha);
		// The label is fully faded at 0.5 s but the popup still exists; the hidden event and
		// removal come by 1.1 s in total.
		Assert.False(hidden);
		Run(0.6f);
		Assert.True(hidden && popup == null);
		// The time scale returns to 1 once the popup is gone.
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GlobalPopupManager.Instance.ShowPopup(prefab, root));
	}

	[Fact]
	public void ReplacedPopupClosingLeavesTheNewOneCurrent()
	{
		GlobalPopup quit = Show(Prefab<GameQuitPopup>("LABEL_QUIT"));
		RateMePopup rate = Prefab<RateMePopup>("LABEL_RATE_ME");
		Assert.NotNull(Show(rate));
		// Hiding the replaced quit popup must not clear the rate popup as current, so showing rate
		// again still returns null.
		quit.Hide();
		Run(1.5f);
		Assert.Null(GlobalPopupManager.Instance.ShowPopup(rate, root));
	}

	[Theory]
	[InlineData("Rate", RateMePopupStatus.RateButtonClicked, 1, 2)]
	[InlineData("Remind", RateMePopupStatus.RemindButtonClicked, 0, 1)]
	[InlineData("DontAskAgain", RateMePopupStatus.DontAskAgainButtonClicked, 0, 2)]
	public void RatePopupButtonsSetTheStatus(string button, RateMePopupStatus status, int rateLinks, int nextLevelsCount)
	{
		PlayerDataManager.Instance.CompleteLevelWithID(101, 5);
		GlobalPopup popup = Show(Prefab<RateMePopup>("LABEL_RATE_ME", "Rate", "Remind", "DontAskAgain"));
		Ui.Click(GameObject.Find(button));
		Run(1.5f);
		Assert.True(popup == null);
		// Only the Rate button opens the store link, and only once.
		Assert.Equal(rateLinks, Host.OpenedURLs.Count(url => url == BuildSettings.Instance.GetRateMeURL()));
		PlayerDataManager.Instance.Save();
		PlayerData saved = PlayerDataManager.Instance.Load();
		Assert.Equal(status, saved.GetRateMePopupStatus());
		Assert.Equal(nextLevelsCount, saved.IterateRateMePopupCompletedLevelsCounter());
	}

	[Theory]
	[InlineData("Yes", true)]
	[InlineData("No", false)]
	public void GameModePopupNamesTheModeAndReportsTheChoice(string button, bool confirmed)
	{
		GameModePopup prefab = Prefab<GameModePopup>("LABEL_GAME_MODE_POPUP", "Yes", "No");
		prefab.contentLabel = prefab.GetComponentInChildren<UILabel>();
		GameModePopup popup = (GameModePopup)Show(prefab);
		bool? reported = null;
		popup.gameModeUseConfirmed += (p, c) => reported = c;
		// Setting mode 3 and then mode 2 shows that the label follows the last call, naming
		// Advanced for mode 2.
		popup.SetGameModeFromID(3);
		popup.SetGameModeFromID(2);
		Assert.Equal("Switch to Advanced?", popup.contentLabel.text);
		Ui.Click(GameObject.Find(button));
		Run(1.5f);
		Assert.Equal(confirmed, reported);
		Assert.True(popup == null);
	}
}
