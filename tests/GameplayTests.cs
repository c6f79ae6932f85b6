/*
 * Plays the gameplay scene end to end. BuildGameScene, registered as "Game", builds the Engine
 * object with every panel and popup prefab GameSceneGUI reads, and Open reaches it through
 * ScenesManager as the level selection does. The tests turn layers by setting their rotations or
 * by pointer drags, advance time with Run and Host.Step, press buttons through Ui.Click, and read
 * the panels, the player data and the saved file. Covered are staged completion with its results,
 * restart, the pause menu, solutions and their purchase, the top hint, pro mode layers, the
 * tutorial delay, and the order of unlock popups between levels.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// These three are set again each time BuildGameScene runs, so after a reload they point at the
	/// new scene's objects.
	/// </summary>
	private GameSceneGUI gui;
	private GameObject menuButton;
	private Engine engine;
	// The settings asset, shared by every load of the scene
	private readonly RotationSettings rotationSettings = ScriptableObject.CreateInstance<RotationSettings>();

	// The gameplay scene as Unity holds it: Engine (with GameSceneGUI) and the game screen's panels.
	private void BuildGameScene()
	{
		UIRoot root = Ui.Root();
		GameObject ui = root.gameObject;
		GameObject game = new GameObject("Engine");
		engine = game.AddComponent<Engine>();
		engine.rotationSettings = rotationSettings;
		engine.levelsManagementSettings = ScriptableObject.CreateInstance<LevelsManagementSettings>();
		// Only horizontal turning is allowed, which matches the horizontal drags below and the
		// turn about the vertical axis that DragToSolve assumes.
		engine.levelsManagementSettings.rotationConstraint = ArcBallRotationConstraint.OnlyHorizontal;
		gui = game.GetComponent<GameSceneGUI>();
		gui.ngui = root;
		menuButton = Ui.Button(ui, "Menu", game, "MenuButtonClick");
		gui.restartButton = Ui.Button(ui, "Restart", game, "RestartButtonClick").GetComponent<UIButton>();
		// Makes three filled star sprites under a parent. The stats panel and the result popup
		// each get their own set.
		Func<GameObject, UIFilledSprite[]> stars = parent => new[] { Ui.Add<UIFilledSprite>(parent, "Star 1"),
			Ui.Add<UIFilledSprite>(parent, "Star 2"), Ui.Add<UIFilledSprite>(parent, "Star 3") };
		// Deactivates the object and returns it, so it can be used inside an assignment, as with
		// topHint.
		Func<GameObject, GameObject> hidden = go => { go.SetActive(false); return go; };

		GUILevelStatsPanel stats = gui.levelStatsPanel = Ui.Add<GUILevelStatsPanel>(ui, "Stats");
		UIFilledSprite[] statsStars = stars(stats.gameObject);
		stats.star1 = statsStars[0]; stats.star2 = statsStars[1]; stats.star3 = statsStars[2];
		stats.timerLabel = Ui.Add<UILabel>(stats.gameObject, "Timer");
		gui.levelNumberPanel = Ui.Add<GUILevelNumberPanel>(ui, "Level Number");
		gui.levelNumberPanel.label = Ui.Label(gui.levelNumberPanel.gameObject, "Label", "LABEL_LEVEL_NUMBER", LocalizationPages.GameScreen);

		GUILevelCompletionAnimationPanel animation = gui.levelCompletionAnimationPanel = Ui.Add<GUILevelCompletionAnimationPanel>(ui, "Animation");
		animation.splashSprite = Ui.Add<UITiledSprite>(animation.gameObject, "Splash");
		animation.pencils = new[] { Ui.Add<UITexture>(animation.gameObject, "Pencil") };
		animation.rulers = new[] { Ui.Add<UITexture>(animation.gameObject, "Ruler") };
		// Pencils and rulers share one set of image paths.
		animation.pencilsPath = animation.rulersPath = Ui.ImagesPaths();
		hidden(animation.gameObject);

		GUILevelCompletePanel complete = gui.levelCompletePanel = Ui.Add<GUILevelCompletePanel>(ui, "Level Complete");
		complete.mainPopup = Ui.Add<GUILevelCompletePanelPopupMain>(complete.gameObject, "Main");
		complete.mainPopup.scoreLabel = Ui.Add<UILabel>(complete.mainPopup.gameObject, "Score");
		complete.mainPopup.timeLabel = Ui.Add<UILabel>(complete.mainPopup.gameObject, "Time");
		complete.mainPopup.stars = stars(complete.mainPopup.gameObject);
		complete.levelNamePopup = Ui.Add<GUILevelCompletePanelPopupLevelName>(complete.gameObject, "Name");
		complete.levelNamePopup.levelNameLabel = Ui.Label(complete.levelNamePopup.gameObject, "Label", "", LocalizationPages.LevelNames);
		// Ui.Button wires a click to the handler named on the game object. The returned button
		// then also gets the panel's button component.
		complete.nextLevelButton = Ui.Button(complete.gameObject, "Next", game, "NextLevelButtonClick").AddComponent<GUILevelCompletePanelNextButton>();
		complete.levelSelectButton = Ui.Button(complete.gameObject, "Levels", game, "LevelSelectButtonClick").AddComponent<GUILevelCompletePanelLevelSelectButton>();
		hidden(complete.gameObject);

		GUILevelPackCompletePanel packComplete = gui.levelPackCompletePanel = Ui.Add<GUILevelPackCompletePanel>(ui, "Pack Complete");
		packComplete.mainPopup = Ui.Add<GUILevelPackCompletePanelPopupMain>(packComplete.gameObject, "Main");
		packComplete.mainPopup.scoreLabel = Ui.Add<UILabel>(packComplete.mainPopup.gameObject, "Score");
		packComplete.continueButton = Ui.Button(packComplete.gameObject, "Continue", game, "LevelPackContinueButtonClick").AddComponent<GUILevelPackCompletePanelContinueButton>();
		hidden(packComplete.gameObject);

		GUITrophyUnlockedPanel trophy = gui.trophyUnlockedPanel = Ui.Add<GUITrophyUnlockedPanel>(ui, "Trophy");
		trophy.backgroundSprite = Ui.Add<UITiledSprite>(trophy.gameObject, "Background");
		trophy.trophyIcon = Ui.Add<UITexture>(trophy.gameObject, "Icon");
		trophy.trophiesIconsPaths = Ui.ImagesPaths();
		trophy.trophyTitle = Ui.Add<UILabel>(trophy.gameObject, "Title");
		trophy.continueButton = Ui.Button(trophy.gameObject, "Continue", game, "TrophyContinueButtonClick").AddComponent<GUILevelPackCompletePanelContinueButton>();
		hidden(trophy.gameObject);

		gui.solutionsButton = Ui.Button(ui, "Solutions", game, "SolutionButtonClick").AddComponent<GUISolutionsButton>();
		gui.solutionsButton.label = Ui.Label(gui.solutionsButton.gameObject, "Label", "BUTTON_USE_HINTS", LocalizationPages.GameScreen);
		hidden(gui.solutionsButton.gameObject);

		GUILayersSwitch layers = gui.layersSwitch = Ui.Add<GUILayersSwitch>(ui, "Layers Switch");
		// Four buttons: the first three select a single layer, and the fourth selects all layers.
		// Only the first three get a label.
		layers.buttons = new GameObject[4];
		layers.hovers = new GameObject[4];
		layers.layersLabels = new UILabel[3];
		for (int i = 0; i < 4; i++)
		{
			layers.buttons[i] = Ui.Button(layers.gameObject, "Layer Button " + i, layers.gameObject, i < 3 ? "LayerButtonClick" : "AllLayersButtonClick");
			layers.hovers[i] = Ui.Child(layers.buttons[i], "Hover");
			if (i < 3)
			{
				layers.layersLabels[i] = Ui.Label(layers.buttons[i], "Label", "LABEL_LAYER", LocalizationPages.GameScreen);
			}
		}
		hidden(layers.gameObject);

		GUITutorialContainer tutorial = gui.tutorialContainer = Ui.Add<GUITutorialContainer>(ui, "Tutorial");
		tutorial.steps = new GUITutorialStep[5];
		for (int i = 0; i < 5; i++)
		{
			// Step 3 is the hints step with a Skip button, which the tutorial delay test clicks.
			tutorial.steps[i] = i == 3 ? Ui.Add<GUITutorialStepHints>(tutorial.gameObject, "Step 3") : Ui.Add<GUITutorialStep>(tutorial.gameObject, "Step " + i);
		}
		GUITutorialStepHints hints = (GUITutorialStepHints)tutorial.steps[3];
		hints.steps = new[] { Ui.Add<GUITutorialSubStep>(hints.gameObject, "Hint") };
		Ui.Button(hints.gameObject, "Skip", hints.gameObject, "SkipButtonClick");

		GUIGameMenu menu = gui.gameMenu = Ui.Add<GUIGameMenu>(ui, "Game Menu");
		menu.continueButton = Ui.Add<UIButton>(menu.gameObject, "Menu Continue");
		menu.levelSelectButton = Ui.Add<UIButton>(menu.gameObject, "Menu Levels");
		menu.levelPackSelectionButton = Ui.Add<UIButton>(menu.gameObject, "Menu Packs");
		menu.mainMenuButton = Ui.Add<UIButton>(menu.gameObject, "Menu Main");
		// Builds a menu button with separate on and off sprites, whose active states the audio
		// test reads.
		Func<string, GUIGameMenuAudioToggleButton> toggle = name =>
		{
			GUIGameMenuAudioToggleButton button = Ui.Add<UIButton>(menu.gameObject, name).gameObject.AddComponent<GUIGameMenuAudioToggleButton>();
			button.stateOnSprite = Ui.Add<UISprite>(button.gameObject, "On");
			button.stateOffSprite = Ui.Add<UISprite>(button.gameObject, "Off");
			return button;
		};
		menu.soundButton = toggle("Menu Sound");
		menu.musicButton = toggle("Menu Music");
		hidden(menu.gameObject);

		gui.topHint = hidden(Ui.Child(ui, "Top Hint"));
		gui.unlockWindow = hidden(Ui.Child(ui, "Unlock Window"));
		gui.unlockWindowLabel = Ui.Add<UILabel>(gui.unlockWindow, "Label");

		gui.rateMePopupPrefab = Popup<RateMePopup>("LABEL_RATE_ME", "RemindButtonClick");
		gui.gameModePopupPrefab = Popup<GameModePopup>("LABEL_GAME_MODE_POPUP", "YesButtonClick");
		// The popup's content label is its child label, set here so the game mode test can read
		// the question text.
		gui.gameModePopupPrefab.contentLabel = gui.gameModePopupPrefab.GetComponentInChildren<UILabel>();
		gui.iapUseConfirmPopupPrefab = Popup<IAPUseConfirmPopup>("LABEL_IAP_USE_CONFIRM", "YesButtonClick");
		gui.iapSelectPopupPrefab = Popup<IAPSelectPopup>("LABEL_IAP_SELECT", "BuySmallPackButtonClick", "BuyMediumPackButtonClick");
		// The processing popup has no buttons; it only fades out once a purchase answer arrives.
		gui.iapProcessingPopupPrefab = Popup<IAPProcessingPopup>("LABEL_IAP_PROCESSING");
		gui.iapSuccessPopupPrefab = Popup<IAPSuccessPopup>("LABEL_IAP_SUCCESS", "OkButtonClick");
		gui.iapFailedPopupPrefab = Popup<IAPFailedPopup>("LABEL_IAP_FAILED", "OkButtonClick");
		gui.iapDisabledPopupPrefab = Popup<IAPDisabledPopup>("LABEL_IAP_DISABLED", "OkButtonClick");
	}

	// A popup prefab with buttons named after the handlers they call.
	private static T Popup<T>(string key, params string[] buttons) where T : GlobalPopup
	{
		// Buttons are named after their handlers, so Click("YesButtonClick") finds them with
		// GameObject.Find.
		T popup = Ui.Popup<T>(key);
		foreach (string function in buttons)
		{
			Ui.Button(popup.gameObject, function, popup.gameObject, function);
		}
		return popup;
	}

	// As the level selection opens it; the level starts the frame after Engine.Start.
	private void Open(int levelpackID, int levelIndex)
	{
		// The scene is registered again on every call. Run(0.1f) covers the frame after
		// Engine.Start, when the level starts.
		Host.RegisterScene("Game", BuildGameScene);
		ScenesManager.Instance.ShowGameplayScene(levelpackID, levelIndex);
		Run(0.1f);
	}

	private static Level CurrentLevel(int levelID)
	{
		// A level's object is named "Level " plus its id. After an unload Find returns null, which
		// the tests use to check that a level was removed.
		GameObject level = GameObject.Find("Level " + levelID);
		return level == null ? null : level.GetComponent<Level>();
	}

	private static Transform[] Layers(int levelID)
	{
		// The layers are the level's direct children, in order.
		Transform level = CurrentLevel(levelID).transform;
		Transform[] layers = new Transform[level.childCount];
		for (int i = 0; i < layers.Length; i++)
		{
			layers[i] = level.GetChild(i);
		}
		return layers;
	}

	private static void SetLayers(int levelID, Quaternion rotation)
	{
		foreach (Transform layer in Layers(levelID))
		{
			layer.localRotation = rotation;
		}
	}

	// A horizontal drag of dx pixels.
	private static void Drag(float dx)
	{
		// Press at the screen centre, move, then release, one frame each, so the engine sees a
		// full drag.
		Vector3 start = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Input.SetPointer(start, true);
		Host.Step();
		Input.SetPointer(start + new Vector3(dx, 0, 0), true);
		Host.Step();
		Input.SetPointer(start, false);
		Host.Step();
	}

	// The drag that turns a layer, turned about the vertical axis, back to solved (speed 180 per screen height).
	private static float DragToSolve(Transform layer)
	{
		// For a turn of θ about the vertical axis, q.y = sin(θ/2) and q.w = cos(θ/2), so 2·atan2
		// gives θ. For example, 90° on a 600-pixel-high screen gives 90/180 × 600 = 300 pixels.
		Quaternion q = layer.localRotation;
		return 2 * Mathf.Atan2(q.y, q.w) * Mathf.Rad2Deg / 180f * Screen.height;
	}

	private static void Click(string name)
	{
		GameObject button = GameObject.Find(name);
		Assert.NotNull(button);
		Ui.Click(button);
	}

	private static float AngleFromSolved(Transform layer)
	{
		// Zero when the layer is solved, whatever axis it was turned about.
		return Quaternion.Angle(layer.localRotation, Quaternion.identity);
	}

	[Fact]
	public void ALevelDraggedIntoPlaceCompletesWithItsResultsAndTheNextLevelFollows()
	{
		// Pack 3, index 0 is level 301, which starts more than 15° from solved.
		Open(3, 0);
		Transform layer = Layers(301)[0];
		Assert.True(AngleFromSolved(layer) > 15);
		Assert.Equal("1/3", gui.levelNumberPanel.label.text);
		// This wait supplies the play time that the result later shows as 00:25 and that earns two
		// stars.
		Host.Run(25, 0.25f);

		// Half the drag leaves the layer between 15° and 90° off, so the level is not yet solved.
		Drag(DragToSolve(layer) * 0.5f);
		Assert.InRange(AngleFromSolved(layer), 15, 90);
		Drag(DragToSolve(layer));
		// The completion animation appears between 0.9 s and 1.1 s after solving, by which time
		// the layer has snapped exactly to identity.
		Run(0.9f);
		Assert.False(gui.levelCompletionAnimationPanel.gameObject.activeSelf);
		Run(0.2f);
		Assert.Equal(Quaternion.identity, layer.localRotation);
		Assert.True(gui.levelCompletionAnimationPanel.gameObject.activeSelf);
		Assert.Equal("pencil_machines", gui.levelCompletionAnimationPanel.pencils[0].mainTexture.name);
		Assert.Equal("ruler_machines", gui.levelCompletionAnimationPanel.rulers[0].mainTexture.name);
		// The complete panel follows the animation between 2.9 s and 3.1 s later.
		Run(2.9f);
		Assert.False(gui.levelCompletePanel.gameObject.activeSelf);
		Run(0.2f);
		Assert.True(gui.levelCompletePanel.gameObject.activeSelf);

		PlayerDataManager player = PlayerDataManager.Instance;
		GUILevelCompletePanelPopupMain result = gui.levelCompletePanel.mainPopup;
		Assert.Equal("00:25", result.timeLabel.text);
		Assert.Equal(2, player.GetBestStarsForLevelWithID(301));
		// With two stars the first of the three star sprites stays inactive.
		Assert.Equal(new[] { false, true, true }, Array.ConvertAll(result.stars, star => star.gameObject.activeSelf));
		Assert.Equal("Gear", gui.levelCompletePanel.levelNamePopup.levelNameLabel.text);
		Run(4.6f);
		// After 4.6 s the score label has reached the best score, formatted with "n0" (for example
		// 1,145).
		Assert.Equal(string.Format("Total: {0:n0}", player.GetBestScoreForLevelWithID(301)), result.scoreLabel.text);
		// The saved player file is read back through UnitySerializer, which returns null when the
		// file does not exist.
		PlayerData saved = Serialization.UnitySerializer.DeserializeFromFile<PlayerData>(
			Path.Combine(saveFolder, GlobalSettings.Instance.GetPlayerSaveDataFilename()));
		Assert.True(saved.Levels.IsLevelWithIDUnlocked(302));
		Assert.True(saved.Levels.IsLevelWithIDCompletedInAnyGameMode(301));

		Ui.Click(gui.levelCompletePanel.nextLevelButton.gameObject);
		Run(0.1f);
		// Next level unloads 301 and opens 302, also turned away from solved.
		Assert.Null(CurrentLevel(301));
		Assert.True(AngleFromSolved(Layers(302)[0]) > 15);
		Assert.Equal("2/3", gui.levelNumberPanel.label.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EachSceneStartTurnsAtTheBaseSpeedPlusTheModifier()
	{
		PlayerDataManager.Instance.SetRotationSpeedModifier(0.5f);
		Open(2, 0);
		Open(2, 0);
		// Both opens give 225, so the modifier is not added twice. The shared asset keeps 180, so
		// the engine is expected to change a separate settings object.
		Assert.Equal(225, engine.rotationSettings.rotationSpeed);
		Assert.Equal(180, rotationSettings.rotationSpeed);
	}

	[Fact]
	public void RestartWithinTheDelayDropsThePendingCompletion()
	{
		Open(2, 0);
		// A layer 10° off is expected to count as solved, so the completion animation starts.
		SetLayers(201, Quaternion.AngleAxis(10, Vector3.up));
		Run(2);
		Assert.True(gui.levelCompletionAnimationPanel.gameObject.activeSelf);

		// Restart during the completion delay disables the button until the level has reloaded.
		Ui.Click(gui.restartButton.gameObject);
		Assert.False(gui.restartButton.isEnabled);
		// After the restart nothing completes or unlocks, and the level is laid out unsolved
		// again.
		Run(4);
		Assert.False(gui.levelCompletionAnimationPanel.gameObject.activeSelf);
		Assert.False(gui.levelCompletePanel.gameObject.activeSelf);
		Assert.False(PlayerDataManager.Instance.IsLevelWithIDCompletedInAnyGameMode(201));
		Assert.False(PlayerDataManager.Instance.IsLevelWithIDUnlocked(202));
		Assert.True(AngleFromSolved(Layers(201)[0]) > 15);
		Assert.True(gui.restartButton.isEnabled);
	}

	[Fact]
	public void TheMenuPausesThePlayTimeAndTogglesSoundAndMusic()
	{
		Open(2, 0);
		Run(1);
		Level level = CurrentLevel(201);
		Ui.Click(menuButton);
		// The menu pause takes effect on the next frame, after which play time stays frozen.
		Host.Step();
		float playTime = level.GetPlayTime();
		Assert.True(playTime > 0.9f);
		Run(2);
		Assert.Equal(playTime, level.GetPlayTime());
		Assert.Equal("00:01", gui.levelStatsPanel.timerLabel.text);
		// At about 1 s the first star has started to drain while the second is still full.
		Assert.InRange(gui.levelStatsPanel.star1.fillAmount, 0.9f, 0.99f);
		Assert.Equal(1, gui.levelStatsPanel.star2.fillAmount);

		Assert.True(BPAudioManager.Instance.IsMusicPlaying());
		Ui.Click(gui.gameMenu.soundButton.gameObject);
		Ui.Click(gui.gameMenu.musicButton.gameObject);
		Assert.False(BPAudioManager.Instance.IsSoundEnabled());
		Assert.False(BPAudioManager.Instance.IsMusicEnabled());
		// Turning music off also stops playback and saves the state in the player data.
		Assert.False(BPAudioManager.Instance.IsMusicPlaying());
		Assert.False(PlayerDataManager.Instance.GetMusicState());
		Assert.True(gui.gameMenu.soundButton.stateOffSprite.gameObject.activeSelf);
		Assert.False(gui.gameMenu.musicButton.stateOnSprite.gameObject.activeSelf);
		Ui.Click(gui.gameMenu.musicButton.gameObject);
		Assert.True(BPAudioManager.Instance.IsMusicPlaying());
		Assert.True(gui.gameMenu.musicButton.stateOnSprite.gameObject.activeSelf);

		Ui.Click(gui.gameMenu.continueButton.gameObject);
		Assert.False(gui.gameMenu.gameObject.activeSelf);
		Run(1);
		// After Continue, play time counts again at one second per second.
		Assert.InRange(level.GetPlayTime(), playTime + 0.9f, playTime + 1.1f);
	}

	[Theory]
	[InlineData("Menu Levels", "LevelSelection")]
	[InlineData("Menu Packs", "LevelpackSelection")]
	[InlineData("Menu Main", "MainMenu")]
	public void TheMenuLeavesTheLevel(string button, string scene)
	{
		// Pack 2, index 1 is level 202, which each menu exit must unload.
		Open(2, 1);
		Ui.Click(menuButton);
		Host.Step();
		Click(button);
		Host.Step();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Null(CurrentLevel(202));
	}

	[Fact]
	public void AConfirmedSolutionCompletesTheLevelMarkedAsSolvedWithIt()
	{
		Open(2, 0);
		// The player starts with five solutions.
		Assert.Equal("Solutions: 5", gui.solutionsButton.label.text);
		Ui.Click(gui.solutionsButton.gameObject);
		Host.Step();
		Level level = CurrentLevel(201);
		float playTime = level.GetPlayTime();
		Run(1);
		// The confirm popup pauses play time while it is open.
		Assert.Equal(playTime, level.GetPlayTime());
		Click("YesButtonClick");
		Run(1.1f);
		Assert.True(level.WasSolutionUsed());
		Assert.Equal("Solutions: 4", gui.solutionsButton.label.text);
		Run(4.1f);
		Assert.True(gui.levelCompletePanel.gameObject.activeSelf);
		// A level completed with a solution is marked as cheated, and one solution is used up.
		Assert.True(PlayerDataManager.Instance.IsLevelWithIDCompletedWithCheat(201));
		Assert.Equal(4, PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
	}

	[Theory]
	[InlineData(false, "BuySmallPackButtonClick", 0, "IAPFailedPopup(Clone)")]
	[InlineData(true, "BuySmallPackButtonClick", 5, "IAPSuccessPopup(Clone)")]
	[InlineData(true, "BuyMediumPackButtonClick", 15, "IAPSuccessPopup(Clone)")]
	public void WithoutSolutionsTheButtonSellsThem(bool paid, string button, int added, string answer)
	{
		// Uses all five solutions, so the button offers to buy more.
		for (int i = 0; i < 5; i++)
		{
			PlayerDataManager.Instance.UseSolution();
		}
		// The flag decides whether the purchase below succeeds or fails.
		GoogleIAB.purchasesSucceed = paid;
		Open(2, 0);
		Assert.Equal("Buy solutions", gui.solutionsButton.label.text);
		Ui.Click(gui.solutionsButton.gameObject);
		Host.Step();
		// With no solutions left, the select popup opens instead of the confirm popup.
		Assert.Null(GameObject.Find("IAPUseConfirmPopup(Clone)"));
		Click(button);
		Run(1.1f);
		Assert.NotNull(GameObject.Find(answer));
		// The processing popup has faded to alpha 0 but stays in the scene until OK is pressed.
		Assert.Equal(0, GameObject.Find("IAPProcessingPopup(Clone)").GetComponent<UIPanelAlpha>().alpha);
		// The small pack adds 5 solutions and the medium pack 15; a failed purchase adds none.
		Assert.Equal(added, PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
		Assert.Equal(added > 0 ? "Solutions: " + added : "Buy solutions", gui.solutionsButton.label.text);
		Click("OkButtonClick");
		Run(1.1f);
		Assert.Null(GameObject.Find(answer));
		Assert.Null(GameObject.Find("IAPProcessingPopup(Clone)"));
		// Time scale is back to 1 once the popups are closed.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnImageAssembledUpsideDownShowsTheTopHintAtItsAngle()
	{
		Open(2, 0);
		Assert.False(gui.topHint.activeSelf);
		// Assembled upside down (180° about the forward axis), the top hint shows at that same
		// angle. Turning the layers 90° about the vertical axis hides it again.
		SetLayers(201, Quaternion.AngleAxis(180, Vector3.forward));
		Host.Step();
		Assert.True(gui.topHint.activeSelf);
		Assert.True(Quaternion.Angle(Quaternion.AngleAxis(180, Vector3.forward), gui.topHint.transform.localRotation) < 0.1f);
		SetLayers(201, Quaternion.AngleAxis(90, Vector3.up));
		Host.Step();
		Assert.False(gui.topHint.activeSelf);
	}

	[Fact]
	public void ProModeTurnsTheSelectedLayerAndShowsItsTutorialOnce()
	{
		PlayerDataManager.Instance.UnlockGameModeWithID(GameModesSettings.PRO_MODE_ID);
		PlayerDataManager.Instance.SetGameModeID(GameModesSettings.PRO_MODE_ID);
		Open(2, 0);
		Transform[] layers = Layers(201);
		Assert.Equal(3, layers.Length);
		Assert.True(gui.layersSwitch.gameObject.activeSelf);
		Assert.Equal("Layer 2", gui.layersSwitch.layersLabels[1].text);
		Assert.True(gui.tutorialContainer.steps[4].gameObject.activeSelf);

		Quaternion[] before = Array.ConvertAll(layers, layer => layer.localRotation);
		// Only layer 2 turns while its button is selected; the fourth button turns every layer.
		Ui.Click(gui.layersSwitch.buttons[1]);
		Drag(100);
		Assert.Equal(before[0], layers[0].localRotation);
		Assert.NotEqual(before[1], layers[1].localRotation);
		Assert.Equal(before[2], layers[2].localRotation);
		Ui.Click(gui.layersSwitch.buttons[3]);
		Drag(100);
		Assert.NotEqual(before[0], layers[0].localRotation);
		Assert.NotEqual(before[2], layers[2].localRotation);

		// After a restart the pro layers and switch return, but the pro tutorial step is not shown
		// a second time.
		Ui.Click(gui.restartButton.gameObject);
		Run(1.5f);
		Assert.NotNull(CurrentLevel(201));
		Assert.True(gui.layersSwitch.gameObject.activeSelf);
		Assert.False(gui.tutorialContainer.steps[4].gameObject.activeSelf);
	}

	[Fact]
	public void TheTutorialsDelayStepPausesThePlayTimeUntilItIsHidden()
	{
		// Pack 1, index 1 is level 102, whose tutorial hints step holds play time at 0 until it is
		// hidden.
		Open(1, 1);
		Run(1);
		Level level = CurrentLevel(102);
		Assert.True(gui.tutorialContainer.steps[3].gameObject.activeSelf);
		Assert.False(gui.solutionsButton.gameObject.activeSelf);
		Assert.Equal(0, level.GetPlayTime());
		Click("Skip");
		Run(1.5f);
		Assert.False(gui.tutorialContainer.steps[3].gameObject.activeSelf);
		// Of the 1.5 s run after Skip, only 0.4 s to 0.6 s is expected to count as play time.
		Assert.InRange(level.GetPlayTime(), 0.4f, 0.6f);
	}

	// The player has completed every other level (3 stars in all) and 14 levels in total: the last
	// level of the last pack brings the rate popup, the advanced mode and two trophies.
	[Fact]
	public void BetweenLevelsTheRatePopupTheGameModeAndEachTrophyComeBeforeThePackCompletion()
	{
		PlayerDataManager player = PlayerDataManager.Instance;
		player.CompleteLevelWithID(101, 1);
		// Thirteen completions plus level 101 make 14. The repeated 201 entries raise the count
		// without adding new levels.
		foreach (int levelID in new[] { 102, 103, 201, 202, 203, 204, 301, 302, 201, 201, 201, 201, 201 })
		{
			player.CompleteLevelWithID(levelID, 200);
		}
		// The unlock checks run off the main thread, so this waits until trophy 3 has been
		// recorded.
		WaitFor(() => { player.UpdateUnlocksChecking(); return player.IsTrophyUnlockedWithID(3); });
		// Pack 3, index 2 is level 303, the last level; setting its layers to identity solves it.
		Open(3, 2);
		SetLayers(303, Quaternion.identity);
		Run(4.2f);
		Assert.True(gui.levelCompletePanel.gameObject.activeSelf);
		// The advanced mode unlock window appears after the complete panel, once the unlock check
		// has finished.
		WaitFor(() => { Host.Step(); return gui.unlockWindow.activeSelf; });
		Assert.Equal("Advanced mode unlocked!", gui.unlockWindowLabel.text);

		// Next closes the unlock window and shows the rate popup first. The game mode popup comes
		// only after Remind.
		Ui.Click(gui.levelCompletePanel.nextLevelButton.gameObject);
		Host.Step();
		Assert.False(gui.unlockWindow.activeSelf);
		Assert.Null(GameObject.Find("GameModePopup(Clone)"));
		Click("RemindButtonClick");
		Run(1.1f);
		Assert.Null(GameObject.Find("RateMePopup(Clone)"));
		Assert.Equal("Switch to Advanced?", GameObject.Find("GameModePopup(Clone)").GetComponent<GameModePopup>().contentLabel.text);
		Click("YesButtonClick");
		Run(1.1f);
		Assert.Equal(2, player.GetCurrentGameModeID());

		// The two trophies appear one at a time, in this order, before the pack complete panel.
		foreach (string title in new[] { "Engineer", "Grand master" })
		{
			Assert.True(gui.trophyUnlockedPanel.gameObject.activeSelf);
			Assert.Equal(title, gui.trophyUnlockedPanel.trophyTitle.text);
			Assert.False(gui.levelPackCompletePanel.gameObject.activeSelf);
			Ui.Click(gui.trophyUnlockedPanel.continueButton.gameObject);
			Run(0.1f);
		}
		Assert.True(gui.levelPackCompletePanel.gameObject.activeSelf);
		Assert.Equal(string.Format("Total score: {0:n0}", player.GetBestTotalScoreForLevelPackWithID(3)), gui.levelPackCompletePanel.mainPopup.scoreLabel.text);
		Assert.Empty(Host.Errors);
		Ui.Click(gui.levelPackCompletePanel.continueButton.gameObject);
		Host.Step();
		Assert.Equal("LevelpackSelection", Application.loadedLevelName);
		// Leaving for pack selection keeps advanced mode, which was chosen in the popup.
		Assert.Equal(2, player.GetCurrentGameModeID());
	}

	// Waits on the executor's worker thread that checks the unlocks.
	private static void WaitFor(Func<bool> condition)
	{
		// Polls every millisecond and fails after five seconds.
		Stopwatch watch = Stopwatch.StartNew();
		while (!condition())
		{
			Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
			Thread.Sleep(1);
		}
	}
}
