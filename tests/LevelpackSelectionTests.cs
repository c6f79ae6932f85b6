/*
 * Checks the level pack selection screen: its paged layout, page turns by arrows, dots and drag,
 * the info card a thumbnail opens, and the screen's other buttons. The constructor registers Build
 * and completes levels 201 and 202 so pack 2 has progress; each test then calls Open with the pack
 * to start on. Build wires the scene GUI with page container, touch navigation, arrows, dots, a
 * one-row two-column thumbnail grid, three card prefabs made by Card and the named buttons. The
 * root is given the texture names the tests read back. Helpers find a thumbnail by pack ID, the
 * cards on the pages and the card in the info panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelpackSelectionTests : GameTest
{
	/// <summary>
	/// Width of one page in scene units: page n sits at x n*1024, and showing it moves the
	/// container to -n*1024.
	/// </summary>
	private const float PageWidth = 1024;

	private LevelpackSelectionSceneGUI gui;
	private GUIPagesContainer pages;
	private GUIPageNavigationButton previous, next;
	private GUIGameModeSwitch modes;

	public LevelpackSelectionTests()
	{
		Host.RegisterScene("LevelpackSelection", Build);
		PlayerDataManager.Instance.CompleteLevelWithID(201, 10f);
		PlayerDataManager.Instance.CompleteLevelWithID(202, 30f);
	}

	private void Build()
	{
		UIRoot root = Ui.Root("thumbnail_tutorial", "thumbnail_houses", "thumbnail_machines", "card_houses", "icon_houses", "card_moregames", "card_comingsoon");
		GameObject go = Ui.Child(root.gameObject, "Levelpack Selection");
		gui = go.AddComponent<LevelpackSelectionSceneGUI>();
		gui.ngui = root;
		gui.touchNavigationController = Ui.Add<GUIPagesTouchNavigation>(go, "Touch");
		pages = gui.pagesContainer = Ui.Add<GUIPagesContainer>(go, "Pages");
		// The pages container and the scene share one touch navigator, which the drag tests reach
		// through UICamera events.
		pages.touchNavigator = gui.touchNavigationController;
		previous = gui.previousPageButton = Ui.Button(go, "Previous", go, "PreviousPageButtonClick").AddComponent<GUIPageNavigationButton>();
		next = gui.nextPageButton = Ui.Button(go, "Next", go, "NextPageButtonClick").AddComponent<GUIPageNavigationButton>();
		gui.pagesNavigationContainer = Ui.Child(go, "Dots");
		gui.levelpackInfoPanel = Ui.Add<UIPanel>(go, "Info");
		// Two thumbnails per page: three packs fill two thumbnail pages after the more games
		// card's page.
		gui.thumbnailsGridSettings = new ThumbnailsGridSettings { rows = 1, columns = 2 };
		gui.rateMePopupPrefab = Ui.Popup<RateMePopup>("LABEL_RATE_ME");
		GameObject dot = Host.NewPrefab("Dot");
		dot.AddComponent<UISprite>();
		gui.pageButtonPrefab = dot.AddComponent<GUILevelPackPageButton>();
		GameObject thumbnail = Host.NewPrefab("Thumbnail");
		GUILevelPackThumbnail script = thumbnail.AddComponent<GUILevelPackThumbnail>();
		script.icon = Ui.Add<UITexture>(thumbnail, "Icon");
		script.titleLabel = Ui.Add<UILabel>(thumbnail, "Title");
		script.statusLabel = Ui.Add<UILabel>(thumbnail, "Status");
		gui.thumbnailPrefab = thumbnail;
		UIFont font = Host.NewPrefab("Font").AddComponent<UIFont>();
		gui.levelpackCardPrefab = Card(font);
		gui.moreGamesCardPrefab = Card(font);
		gui.moreLevelsCardPrefab = Card(font);
		modes = Ui.Add<GUIGameModeSwitch>(go, "Modes");
		modes.hovers = new GameObject[] { Ui.Child(go, "Normal"), Ui.Child(go, "Advanced"), Ui.Child(go, "Pro") };
		foreach (string name in new string[] { "Back", "GameMode", "Share" })
		{
			Ui.Button(go, name, go, name + "ButtonClick");
		}
	}

	private static GUILevelPackCard Card(UIFont font)
	{
		GameObject prefab = Host.NewPrefab("Card");
		GUILevelPackCard card = prefab.AddComponent<GUILevelPackCard>();
		card.backgroundTexture = Ui.Add<UITexture>(prefab, "Background");
		card.iconTexture = Ui.Add<UITexture>(prefab, "Icon");
		card.titleLabel = Ui.Add<UILabel>(prefab, "Title");
		card.infoContainer = Ui.Child(prefab, "Info");
		UILabel[] labels = new string[] { "Levels", "Stars", "Score", "Time" }.Select(name => Ui.Add<UILabel>(card.infoContainer, name)).ToArray();
		// Every info label gets the same font instance before the card serves as a prefab.
		foreach (UILabel label in labels)
		{
			label.font = font;
		}
		card.levelsProgressLabel = labels[0];
		card.starsLabel = labels[1];
		card.scoreLabel = labels[2];
		card.timeLabel = labels[3];
		card.starIcon = Ui.Add<UISprite>(card.infoContainer, "Star");
		card.progressBar = Ui.Add<UISprite>(card.infoContainer, "Progress");
		card.closeButton = Ui.Add<UIButton>(prefab, "Close");
		card.cardButton = Ui.Add<UIButton>(prefab, "CardButton");
		card.playButton = Ui.Add<UIButton>(prefab, "Play");
		return card;
	}

	private void Open(int levelpackID)
	{
		// Host.Step follows, so the requested scene is built before any lookup.
		ScenesManager.Instance.ShowLevelpackSelectionScene(levelpackID);
		Host.Step();
	}

	private GameObject Thumbnail(int levelpackID)
	{
		// Matches by GetLevelpackID rather than by order; First throws if no thumbnail has that
		// ID.
		return pages.GetComponentsInChildren<GUILevelPackThumbnail>().First(t => t.GetLevelpackID() == levelpackID).gameObject;
	}

	private GUILevelPackCard[] ExtraCards()
	{
		// Only the cards placed among the pages, the more games and coming soon cards; the info
		// card lives in the sibling info panel.
		return pages.GetComponentsInChildren<GUILevelPackCard>();
	}

	private GUILevelPackCard InfoCard()
	{
		return gui.levelpackInfoPanel.GetComponentInChildren<GUILevelPackCard>();
	}

	private void AssertPage(int page)
	{
		// Runs one second first, so a page turn has time to settle before positions are read.
		Run(1f);
		Assert.Equal(page, pages.GetCurrentPageIndex());
		// Precision 1 compares to one decimal place.
		Assert.Equal(-PageWidth * page, pages.transform.localPosition.x, 1);
		Assert.Equal(page > 0, previous.gameObject.activeSelf);
		// Four pages, 0 to 3: previous hides on the first page, next on the last.
		Assert.Equal(page < 3, next.gameObject.activeSelf);
		GUILevelPackPageButton[] dots = gui.pagesNavigationContainer.GetComponentsInChildren<GUILevelPackPageButton>();
		// The current dot is fully opaque and the others sit at 0.4; alpha is rounded to two
		// places before comparing.
		Assert.Equal(new float[] { 0, 1, 2, 3 }.Select(i => i == page ? 1f : 0.4f), dots.Select(d => (float)System.Math.Round(d.GetComponent<UISprite>().alpha, 2)));
	}

	[Fact]
	public void PagesHoldTheMoreGamesCardThumbnailsWithStarsAndTheMoreLevelsCard()
	{
		PlayerDataManager.Instance.SetGameModeID(2);
		Open(2);
		Assert.Empty(Host.Errors);
		GUILevelPackCard[] cards = ExtraCards();
		Assert.Equal(new[] { "card_moregames", "card_comingsoon" }, cards.Select(c => c.backgroundTexture.mainTexture.name));
		// The more games card is on page 0 and the coming soon card on the last page, at 3*1024.
		Assert.Equal(new[] { 0f, 3 * PageWidth }, cards.Select(c => c.transform.localPosition.x));
		GUILevelPackThumbnail[] thumbnails = pages.GetComponentsInChildren<GUILevelPackThumbnail>();
		Assert.Equal(new[] { "Tutorial", "Houses", "Machines" }, thumbnails.Select(t => t.titleLabel.text));
		Assert.Equal(new[] { "0/9", "5/12", "0/9" }, thumbnails.Select(t => t.statusLabel.text));
		Assert.Equal(new[] { "thumbnail_tutorial", "thumbnail_houses", "thumbnail_machines" }, thumbnails.Select(t => t.icon.mainTexture.name));
		// Grid columns sit 50 either side of a page centre: Tutorial and Houses on page 1,
		// Machines alone on page 2.
		Assert.Equal(new[] { PageWidth - 50, PageWidth + 50, 2 * PageWidth - 50 }, thumbnails.Select(t => t.transform.localPosition.x));
		// Four dots 36 apart, centred on zero.
		Assert.Equal(new[] { -54f, -18, 18, 54 }, gui.pagesNavigationContainer.GetComponentsInChildren<GUILevelPackPageButton>().Select(d => d.transform.localPosition.x));
		// Game mode 2 lights the second hover.
		Assert.Equal(new[] { false, true, false }, modes.hovers.Select(h => h.activeSelf));
		AssertPage(1);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 2)]
	[InlineData(99, 0)]
	public void OpensOnThePageOfTheCurrentPack(int levelpackID, int page)
	{
		Open(levelpackID);
		AssertPage(page);
	}

	[Fact]
	public void ArrowsAndPageDotsTurnThePages()
	{
		Open(1);
		Ui.Click(previous.gameObject);
		AssertPage(0);
		// Clicking the fourth dot jumps straight to the last page.
		Ui.Click(gui.pagesNavigationContainer.transform.GetChild(3).gameObject);
		AssertPage(3);
		Ui.Click(previous.gameObject);
		AssertPage(2);
		Ui.Click(next.gameObject);
		AssertPage(3);
	}

	private void Drag(GameObject go, float x)
	{
		UICamera.Press(go, true);
		UICamera.Drag(go, new Vector2(x, 0));
		// Half a second passes while the press is held, before the release.
		Run(0.5f);
		UICamera.Press(go, false);
	}

	[Fact]
	public void DragPastAThirdOfTheScreenTurnsThePageAndIsNoClick()
	{
		Open(3);
		Assert.Equal(gui.touchNavigationController.gameObject, UICamera.genericEventHandler);
		GameObject thumbnail = Thumbnail(3);
		// From page 2, a drag of -500 passes a third of 1024 (about 341) and turns forward to page
		// 3; the OnClick sent after it opens no card.
		Drag(thumbnail, -500);
		thumbnail.SendMessage("OnClick");
		Assert.Null(InfoCard());
		AssertPage(3);
		// 250 stays under the threshold, so the page holds; 500 the other way turns back to page
		// 2.
		Drag(thumbnail, 250);
		AssertPage(3);
		Drag(thumbnail, 500);
		AssertPage(2);
	}

	[Fact]
	public void ThumbnailOpensOneCardWithThePackProgressInItsColourAndItsPlayOpensLevelSelection()
	{
		Open(2);
		Ui.Click(Thumbnail(2));
		// A second thumbnail click while pack 2's card is open adds no card; the single card still
		// shows Houses.
		Ui.Click(Thumbnail(1));
		GUILevelPackCard card = InfoCard();
		Assert.Single(gui.levelpackInfoPanel.GetComponentsInChildren<GUILevelPackCard>());
		// Levels progress reads 2/4, and the time 00:40 is the 10 and 30 second completions of
		// levels 201 and 202 added together.
		Assert.Equal(new[] { "Houses", "2/4", "5/12", "2,100", "00:40" }, new UILabel[] { card.titleLabel, card.levelsProgressLabel, card.starsLabel, card.scoreLabel, card.timeLabel }.Select(l => l.text));
		Assert.Equal(new[] { "card_houses", "icon_houses" }, new[] { card.backgroundTexture.mainTexture.name, card.iconTexture.mainTexture.name });
		Color colour = new Color(64 / 255f, 128 / 255f, 1f, 1f);
		// Every widget except the background textures takes the pack colour; the icon texture is
		// included.
		Assert.All(card.GetComponentsInChildren<UIWidget>().Where(w => !(w is UITexture) || w == card.iconTexture), w => Assert.Equal(colour, w.color));
		// The progress bar's scale follows levels done: 2 of 4 gives 0.5.
		Assert.Equal(0.5f, card.progressBar.transform.localScale.x);
		Run(1.2f);
		// After 1.2 seconds the card has finished moving in to the panel centre.
		Assert.Equal(new Vector3(0, 0, -2), card.transform.localPosition);
		Ui.Click(card.closeButton.gameObject);
		Host.Step();
		// Unity's overloaded == reports the destroyed card as null once a step has passed.
		Assert.True(card == null);
		Ui.Click(Thumbnail(3));
		Assert.Equal("Machines", InfoCard().titleLabel.text);
		Ui.Click(InfoCard().playButton.gameObject);
		Host.Step();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(3, ScenesManager.Instance.GetLevelpackData().GetLevelpackID());
	}

	[Fact]
	public void MoreGamesShareMoreLevelsGameModeAndBack()
	{
		Open(1);
		GUILevelPackCard[] cards = ExtraCards();
		Ui.Click(cards[0].playButton.gameObject);
		// The more games card's play button requests the moregames content.
		Assert.Equal(new[] { "moregames" }, PlayHaven.PlayHavenManager.contentRequests.Select(r => r.Key));
		Ui.Click(GameObject.Find("Share"));
		// Sharing unlocks trophy 11 and fills an email whose body carries the score and the app
		// link.
		Assert.True(PlayerDataManager.Instance.IsTrophyUnlockedWithID(11));
		Assert.Equal("Try this puzzle game!", EtceteraAndroid.lastEmailSubject);
		Assert.Equal("I scored 2100 points! Get it on Google Play: " + BuildSettings.Instance.GetAppURL(), EtceteraAndroid.lastEmailBody);
		// The coming soon card, clicked itself, opens the rate me popup.
		Ui.Click(cards[1].gameObject);
		Assert.NotNull(gui.ngui.GetComponentInChildren<RateMePopup>());
		Ui.Click(GameObject.Find("GameMode"));
		Host.Step();
		Assert.Equal("GameModeSelection", Application.loadedLevelName);
		// Going back through ShowPreviousScene rebuilds this screen, so its Back button can be
		// found.
		ScenesManager.Instance.ShowPreviousScene();
		Host.Step();
		Ui.Click(GameObject.Find("Back"));
		Host.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	// As the scene calls it (after the more games card's page), and with no page before them.
	[Theory]
	[InlineData(0, 0, 1)]
	[InlineData(3, 1, 1)]
	[InlineData(4, 2, 1)]
	[InlineData(4, 2, 0)]
	public void ThumbnailsFillGridPagesAfterTheShift(int count, int pagesAdded, int shift)
	{
		List<GUIPageObjectWithID> thumbnails = Enumerable.Range(0, count).Select(i => (GUIPageObjectWithID)new GameObject().AddComponent<GUILevelPackThumbnail>()).ToList();
		// On a 1x3 grid with pages 1000 wide: three thumbnails after a shift of 1 add one page,
		// four add two, and four with no shift still take two pages.
		Assert.Equal(pagesAdded, GUIPagesContainer.PositionObjectsWithSettings(thumbnails, new ThumbnailsGridSettings { rows = 1, columns = 3 }, 1000, shift));
		// Each thumbnail's page index must agree with its x position divided by the page width.
		Assert.All(thumbnails, t => Assert.Equal(Mathf.RoundToInt(t.transform.localPosition.x / 1000f), t.GetPageIndex()));
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(3, 2)]
	[InlineData(9, 3)]
	public void CurrentGameModeIndexIsItsPlaceAmongTheModes(int gameModeID, int index)
	{
		PlayerDataManager.Instance.SetGameModeID(gameModeID);
		// The index is the mode's place among the modes: ID 1 gives 0, 3 gives 2 and 9 gives 3.
		Assert.Equal(index, LevelpackSelectionSceneGUI.GetCurrentGameModeIndex());
	}
}
