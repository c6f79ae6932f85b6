using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives one level pack scene: builds the levels manager, wires GUI, player data and purchase
/// events to it, and orders the popups shown between levels.
/// </summary>
[RequireComponent(typeof(GameSceneGUI))]
public class Engine : MonoBehaviour
{
    // Configuration references
    public LevelsManagementSettings levelsManagementSettings = null;
    public RotationSettings rotationSettings = null;

    // Editor with references
    public AudioClip soundOnCompletion = null;

    // Reference to the Levels manager
    private LevelsManager levelsManager = null;

    // Levelpack data
    private SMLevelpackData currentLevelpackData = null;
    // Reference to the GUI
    private GameSceneGUI gui = null;
    // Queue for trophies
    private TrophiesUnlocksQueue trophiesQueue = null;

    // Show rate me popup next
    private bool showRateMePopupNext = false;
    // Show game mode popup
    private bool showGameModeUsePopupNext = false;
    // Pre-tutorial game mode id
    private int preTutorialGameModeID = 0;
    // New game mode ID
    private int newGameModeID = 0;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
        // Start stops early when the GUI is absent, leaving levelsManager null; Update and most
        // handlers check for that and do nothing.
        gui = GetComponent<GameSceneGUI>();
        if (gui == null)
        {
            Debug.LogError("GUI reference is not set in Engine.");
            return;
        }
        currentLevelpackData = ScenesManager.Instance.GetLevelpackData();
        trophiesQueue = new TrophiesUnlocksQueue();

        // The pack data is assumed to exist; a missing pack id would throw here before any
        // listener is attached.
        LevelPackData levelpackData = GameDataManager.Instance.GetLevelPackWithID(
                currentLevelpackData.GetLevelpackID());

        // Prepare the rotation settings
        preTutorialGameModeID = PlayerDataManager.Instance.GetCurrentGameModeID();
        // Tutorial packs force game mode 1; the earlier mode saved above is written back in
        // OnDestroy, so the tutorial mode never outlives the scene.
        if (levelpackData.IsTutorial())
        {
            // Set new game mode to the tutorial one
            PlayerDataManager.Instance.SetGameModeID(GameModesSettings.NORMAL_MODE_ID);
        }

        // Read after the tutorial override so tutorial packs pick up the autocompletion angle of
        // mode 1.
        int currentGameModeID = PlayerDataManager.Instance.GetCurrentGameModeID();
        GameModeData gameModeData = GameDataManager.Instance.GetGameModeWithID(currentGameModeID);
        if (gameModeData != null)
        {
            // This writes into the shared settings asset; when no mode data is found the angle
            // keeps whatever value it already held.
            rotationSettings.autoCompletionAngle = gameModeData.GetAutocompletionAngle();
        }

        // Speed is increased on a copy of the settings asset, so the shared asset keeps its base
        // speed for later scenes. For example, base 100, step 10 and modifier 2 give 120 each time.
        rotationSettings = Instantiate(rotationSettings) as RotationSettings;
        rotationSettings.rotationSpeed += rotationSettings.rotationSpeedModification *
                PlayerDataManager.Instance.GetRotationSpeedModifier();

        // Prepare the levels management
        List<LevelData> levels = GameDataManager.Instance.GetLevelsForLevelPackWithID(
                currentLevelpackData.GetLevelpackID());
        // Settings must be fully adjusted before this point, since the manager receives them at
        // construction.
        levelsManager = new LevelsManager(levels, currentLevelpackData.GetLevelIndex(),
                levelpackData.GetColor(), levelsManagementSettings, rotationSettings);

        // Prepare the GUI
        gui.SetTotalLevelsNumber(levels.Count);
        // Level number is set here for the first frame and set again in LevelStarted for every
        // later level.
        gui.SetLevelNumber(levelsManager.GetCurrentLevelNumber());
        gui.SetupLevelCompletionAnimation(levelpackData.GetPencilImage(), levelpackData.GetRulerImage());
        gui.SetSolutionsNumber(PlayerDataManager.Instance.GetNumberOfSolutionsLeft());

        // Play the music
        MusicData musicData = GameDataManager.Instance.GetMusicWithID(levelpackData.GetMusicID());
        if (musicData != null)
        {
            BPAudioManager.Instance.PlayMusic(musicData.GetFilename());
        }

        // Create events listeners
        CreateEventsListeners();
        // Start first level
        levelsManager.Start();
    }

    // Called when object becomes enabled and active
    private void OnEnable()
    {
    }

    // Called when object becomes disabled and inactive
    private void OnDisable()
    {
        // Remove events listeners
        RemoveEventsListeners();
    }

    // Called when object is being destroyed
    private void OnDestroy()
    {
        // Remove events listeners
        RemoveEventsListeners();
        // Set game mode back to pre-tutorial mode
        PlayerDataManager.Instance.SetGameModeID(preTutorialGameModeID);
    }

    // Called every frame
    private void Update()
    {
        // Guards against the early return in Start, where the manager is never created.
        if (levelsManager == null || gui == null)
        {
            return;
        }

        int currentGameModeID = PlayerDataManager.Instance.GetCurrentGameModeID();

        float currentLevelPlayTime = levelsManager.GetPlayTimeForCurrentLevel();
        // The total shown is the stored best time for the pack up to the current level plus the
        // live time of this level. For example, a stored 120 s plus 15 s of play shows 135 s.
        float totalLevelPackPlayTime = PlayerDataManager.Instance.GetBestTotalPlaytimeForLevelPackWithID(
                currentLevelpackData.GetLevelpackID(),
                levelsManager.GetCurrentLevelID()) + currentLevelPlayTime;
        gui.SetPlaytime(currentLevelPlayTime, totalLevelPackPlayTime, currentGameModeID);
        // Modes that hide top hints leave the hint in whatever state it was last set.
        if (GameDataManager.Instance.ShowTopHintsForGameModeWithID(currentGameModeID))
        {
            // Check if current level image is assembled upside down
            if (levelsManager.IsCurrentLevelImageAssembledUpsideDown())
            {
                // The hint appears only while the image is assembled upside down and is hidden
                // again as soon as it is not.
                float rotation2DAngle = levelsManager.GetCurrentLevel2DRotationAngle();
                gui.ShowTopHintWithRotationAngle(rotation2DAngle);
            }
            else
            {
                // Hide top hint
                gui.HideTopHint();
            }
        }

        // Update unlocks checking
        PlayerDataManager.Instance.UpdateUnlocksChecking();
    }

    // Coroutine for delayed showing of level completion window
    private IEnumerator ShowLevelCompletionWindowForLevelWithDelay(Level level, float delayInSeconds)
    {
        // Delay
        yield return new WaitForSeconds(delayInSeconds);
        // Unlock next level
        PlayerDataManager.Instance.UnlockNextLevelForLevelWithID(level.GetLevelID());
        // Save that level was completed and check if the result was improved
        bool resultImproved = PlayerDataManager.Instance.CompleteLevelWithID(
                level.GetLevelID(), level.GetPlayTime(), level.WasSolutionUsed());
        // Show the popup window
        gui.ShowLevelCompletionWindow(level.GetLevelID(), level.GetPlayTime(),
                resultImproved);
    }

    // Coroutine for delayed showing of level completion animation
    private IEnumerator ShowLevelCompletionAnimationWithDelay(float delayInSeconds)
    {
        // Delay
        yield return new WaitForSeconds(delayInSeconds);
        // Show the animation
        gui.ShowLevelCompletionAnimation();
        // Play the completion sound
        if (soundOnCompletion != null)
        {
            // The sound plays at the same moment as the animation, because both follow the same
            // delay.
            BPAudioManager.Instance.PlaySound(soundOnCompletion);
        }
    }

    // When a level was completed
    private void LevelCompleted(Level level)
    {
        // Hide solutions button
        gui.HideSolutionsButton(false);
        // Hide controls tutorial if it was displayed
        gui.HideTutorial();
        // Hide the layers switch
        gui.HideLayersSwitch();
        // Show the level completion animation
        StartCoroutine(ShowLevelCompletionAnimationWithDelay(0f));
        // Show the level completion window
        StartCoroutine(ShowLevelCompletionWindowForLevelWithDelay(level, 3.0f));
    }

    // When a new level was started
    private void LevelStarted(Level level, int numberOfLayers)
    {
        // Check if the level was completed earlier
        bool levelWasCompleted = PlayerDataManager.Instance.IsLevelWithIDCompletedInAnyGameMode(level.GetLevelID());

        // See if the solutions button should be displayed
        if (((level.IsSolutionUsePermitted()) && (!levelWasCompleted)) || (level.AlwaysShowSolution()))
        {
            // The button is shown for levels not yet completed in any mode that permit solutions,
            // or for levels that always show it; otherwise it stays hidden from LevelCompleted or
            // RestartLevel.
            gui.ShowSolutionsButton();
        }
        // Set the level number
        gui.SetLevelNumber(levelsManager.GetCurrentLevelNumber());
        // Display the layers switch
        gui.ShowLayersSwitch(0, numberOfLayers);

        // Unblock the restart button if it was blocked
        gui.UnblockRestartButton();

        // gameModeData is not null-checked before GetTitle below; only the level and pack data are
        // tested.
        int gameModeID = PlayerDataManager.Instance.GetCurrentGameModeID();
        LevelData levelData = GameDataManager.Instance.GetLevelDataWithID(level.GetLevelID());
        LevelPackData levelpackData = GameDataManager.Instance.GetLevelPackWithID(
                currentLevelpackData.GetLevelpackID());
        GameModeData gameModeData = GameDataManager.Instance.GetGameModeWithID(gameModeID);

        // Log statistics
        if ((levelData != null) && (levelpackData != null))
        {
            AnalyticsManager.Instance.Log.Game.LogLevelStart(levelData.GetOrder(), levelData.GetImageFilename(),
                    levelpackData.GetID(), levelpackData.GetTitle(), gameModeData.GetTitle(), levelWasCompleted);
        }
    }

    // Switch to next level
    private void NextLevel()
    {
        // Only one item is shown per call, in the order rate popup, game mode popup, next trophy,
        // next level. The rate and game mode popups call NextLevel again when they close, so the
        // queue drains step by step.
        if (showRateMePopupNext == true)
        {
            // Show rate me popup
            GlobalPopup popup = gui.ShowRateMePopup();
            // A null popup only clears the flag, so the player has to press next again to go on.
            if (popup != null)
            {
                // Add event
                popup.popupHidden += RateMePopupHidden;
            }
            // Clear rate me flag
            showRateMePopupNext = false;
        }
        else if (showGameModeUsePopupNext == true)
        {
            // Show Game mode popup
            GameModePopup popup = gui.ShowGameModePopup();
            // The mode id must be set on the popup before it is used; NewGameModeUseConfirmed
            // applies the same stored id.
            if (popup != null)
            {
                // Add event
                popup.gameModeUseConfirmed += NewGameModeUseConfirmed;
                // Set game mode
                popup.SetGameModeFromID(newGameModeID);
            }
            // Clear unlock flag
            showGameModeUsePopupNext = false;
        }
        else if(!trophiesQueue.IsQueueEmpty())
        {
            // The trophy window does not call back here, so the player's next press of next shows
            // the following trophy or level.
            gui.ShowTrophyUnlockedWindow(trophiesQueue.GetNextItemInQueue());
        }
        else if (levelsManager != null)
        {
            // ShowNextLevel returns false once the last level is done, which leads to the pack
            // completion window.
            bool noMoreLevels = !levelsManager.ShowNextLevel();
            if (noMoreLevels == true)
            {
                // There are no more levels
                int levelpackID = currentLevelpackData.GetLevelpackID();
                // Scores are read after the last level's results were saved in the completion
                // coroutine.
                int totalLevelpackScore = PlayerDataManager.Instance.GetBestTotalScoreForLevelPackWithID(
                        levelpackID);
                float totalLevelpackPlaytime = PlayerDataManager.Instance.GetBestTotalPlaytimeForLevelPackWithID(
                        levelpackID);
                // Log statistics
                LevelPackData levelpackData = GameDataManager.Instance.GetLevelPackWithID(levelpackID);
                if (levelpackData != null)
                {
                    AnalyticsManager.Instance.Log.Game.LogLevelPackCompletion(levelpackID, levelpackData.GetTitle(), 
                        totalLevelpackScore, totalLevelpackPlaytime);
                }
                // Show the level completion window
                gui.ShowLevelPackCompletionWindow(totalLevelpackScore);
            }
            else
            {
                // Block the restart button
                gui.BlockRestartButton();
            }
        }
    }

    /// <summary>
    /// StopAllCoroutines cancels a pending completion window, so a restart within the 3 s delay
    /// never saves that completion or unlocks the next level.
    /// </summary>
    private void RestartLevel()
    {
        // Stop completion animation
        StopAllCoroutines();
        // Block the restart button
        gui.BlockRestartButton();
        // Hide the level completion animation
        gui.HideLevelCompletionAnimation();
        // Hide the level completion / level pack completion windows
        gui.HideLevelAndLevelPackCompletionWindows();
        // Hide solutions button
        gui.HideSolutionsButton(false);
        // Hide controls tutorial if it was displayed
        gui.HideTutorial();
        // Hide the layers switch
        gui.HideLayersSwitch();
        // Log statistics
        int gameModeID = PlayerDataManager.Instance.GetCurrentGameModeID();
        // Dereferences levelsManager before the null check below; the check only guards the
        // restart call.
        LevelData levelData = GameDataManager.Instance.GetLevelDataWithID(levelsManager.GetCurrentLevelID());
        LevelPackData levelpackData = GameDataManager.Instance.GetLevelPackWithID(
                currentLevelpackData.GetLevelpackID());
        GameModeData gameModeData = GameDataManager.Instance.GetGameModeWithID(gameModeID);
        if ((levelData != null) && (levelpackData != null))
        {
            AnalyticsManager.Instance.Log.Game.LogLevelRestart(levelData.GetOrder(), levelData.GetImageFilename(),
                    levelpackData.GetID(), levelpackData.GetTitle(), gameModeData.GetTitle());
        }

        // Restart current level
        if (levelsManager != null)
        {
            levelsManager.RestartCurrentLevel();
        }
    }

    // When ingame menu state is changed
    private void IngameMenuStateChange(bool displayed)
    {
        if (levelsManager != null)
        {
            // The menu pauses and resumes level time, so menu time is not counted in play time.
            if (displayed == true)
            {
                levelsManager.Pause();
            }
            else
            {
                levelsManager.Resume();
            }
        }
    }

    // When game mode is unlocked
    private void GameModeUnlocked(int gameModeID)
    {
        // Show game mode unlocked window immediatelly
        gui.ShowUnlockWindowWithText(LocalizationManager.Instance.Get(
            "LABEL_GAME_MODE_" + gameModeID + "_UNLOCKED", LocalizationPages.GameScreen));
        // The unlock window is shown at once, but the prompt to switch modes waits until the next
        // NextLevel call.
        showGameModeUsePopupNext = true;
        newGameModeID = gameModeID;
    }

    // When trophy for current level is unlocked
    private void TrophyUnlocked(int trophyID)
    {
        // Trophies are only queued here and shown one per NextLevel call, after any rate or game
        // mode popup.
        trophiesQueue.AddItemToQueue(trophyID);
    }

    // Show rate me popup
    private void ShowRateMePopup()
    {
        // The popup is only flagged here and shown before the next level on the next NextLevel
        // call.
        showRateMePopupNext = true;
    }

    // When rate me popup is hidden
    private void RateMePopupHidden(GlobalPopup popup)
    {
        // Remove event
        popup.popupHidden -= RateMePopupHidden;
        // Load next level
        NextLevel();
    }

    // Show tutorial step
    private void ShowTutorialStep(uint step)
    {
        if (gui != null)
        {
            gui.ShowTutorialStep(step);
        }
    }

    // Called when tutorial step is displayed
    private void TutorialStepDisplayed(int step)
    {
        if (levelsManager != null)
        {
            // Pause the game only when explanation of delaying is shown
            if (step == 3)
            {
                // Step 3 is the only tutorial step that stops the level timer; TutorialStepHidden
                // resumes only for that same step, keeping pause and resume paired.
                levelsManager.Pause();
            }
        }
    }

    // Called when tutorial step is hidden
    private void TutorialStepHidden(int step)
    {
        if (levelsManager != null)
        {
            // If paused due to showing an explanation of delay, resume the game
            if (step == 3)
            {
                levelsManager.Resume();
            }
        }
    }

    // Called when user wants to show the solution
    private void ShowSolution()
    {
        // Once a solution has been used on the current level, further presses do nothing.
        if (levelsManager == null)
        {
            return;
        }
        if (levelsManager.WasSolutionUsedInCurrentLevel() == false)
        {
            // With solutions available the player confirms spending one; otherwise the purchase
            // popup opens instead.
            if (PlayerDataManager.Instance.CanUseSolution() == true)
            {
                // Log Statistics
                AnalyticsManager.Instance.Log.IAP.LogUseSolutionsFromGameButtonClick();
                // Show solution confirmation popup
                IAPUseConfirmPopup popup = gui.ShowSolutionUseConfirmationPopup();
                // Uses Unity's object truth test, which is also false for a destroyed popup.
                if (popup)
                {
                    popup.actionConfirmed += SolutionUseConfirmed;
                }
            }
            else
            {
                // Log Statistics
                AnalyticsManager.Instance.Log.IAP.LogBuySolutionsFromGameButtonClick();
                // Show purchase popup
                IAPSelectPopup popup = gui.ShowIAPSelectPopup();
                if (popup)
                {
                    popup.RegisterWithScreen(IAPSelectPopupScreen.GameScreen);
                    popup.itemSelected += ItemSelectedForPurchaseFromPopup;
                }
            }
        }
    }

    // Called when solution use is confirmed
    private void SolutionUseConfirmed(IAPUseConfirmPopup popup)
    {
        // Remove event
        popup.actionConfirmed -= SolutionUseConfirmed;
        // Use the solution
        if (PlayerDataManager.Instance.UseSolution() == true)
        {
            // Solution is used successfully,
            // log statistics
            LevelData levelData = GameDataManager.Instance.GetLevelDataWithID(levelsManager.GetCurrentLevelID());
            // Logging runs only when all three data records are found, but the autocomplete below
            // runs regardless.
            LevelPackData levelpackData = GameDataManager.Instance.GetLevelPackWithID(
                    currentLevelpackData.GetLevelpackID());
            GameModeData gameModeData = GameDataManager.Instance.GetGameModeWithID(
                    PlayerDataManager.Instance.GetCurrentGameModeID());
            if ((levelData != null) && (levelpackData != null) && (gameModeData != null))
            {
                AnalyticsManager.Instance.Log.IAP.LogSolutionUse(levelsManager.GetCurrentLevelNumber(),
                        levelData.GetImageFilename(), currentLevelpackData.GetLevelpackID(), levelpackData.GetTitle(),
                        gameModeData.GetTitle(), levelsManager.GetPlayTimeForCurrentLevel(),
                        PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
            }
            // Autocomplete current level
            levelsManager.AutoCompleteCurrentLevelWithSolution();
            // Hide solution button
            if (gui != null)
            {
                // A used solution keeps the button hidden, and ShowSolution ignores further
                // presses for this level.
                gui.HideSolutionsButton(false);
            }
        }
        // In either way, update info about how many solutions left
        gui.SetSolutionsNumber(PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
    }

    // When item is selected for purchase from popup
    private void ItemSelectedForPurchaseFromPopup(IAPSelectPopup popup, IAPs itemSelected)
    {
        // Remove event
        popup.itemSelected -= ItemSelectedForPurchaseFromPopup;
        // Purchase
        IAPManager.Instance.Purchase(itemSelected);
    }

    // When in-app purchase processing is started
    private void InAppPurchaseProcessingStarted()
    {
        if (gui != null)
        {
            gui.ShowIAPProcessingPopup();
        }
    }

    // When in-app purchase processing is finished
    private void InAppPurchaseProcessingFinished()
    {
        if (gui != null)
        {
            gui.HideIAPProcessingPopup();
        }
    }

    // When in-app purchase is finished
    private void InAppPurchaseFinished(IAPs item, IAPResult result)
    {
        // Other result values fall through with no popup.
        switch (result) {
        case IAPResult.Success:
            if (gui != null)
            {
                gui.ShowIAPSuccessPopup();
            }
            // Add points to number of solutions for successfull purchase
            AddPurchasedSolutionPoints(item);
            break;
        case IAPResult.Failed:
            if (gui != null)
            {
                gui.ShowIAPFailedPopup();
            }
            break;
        case IAPResult.Disabled:
            if (gui != null)
            {
                gui.ShowIAPDisabledPopup();
            }
            break;
        }
    }

    // Add purchased points to solutions count
    private void AddPurchasedSolutionPoints(IAPs item)
    {
        // Any other item adds no solutions, but the counter is still refreshed.
        switch (item)
        {
            case IAPs.SmallSolutionsPack :
                PlayerDataManager.Instance.AddSolutions(GlobalSettings.Instance.GetSmallSolutionsPackValue());
                break;
            case IAPs.BigSolutionsPack :
                PlayerDataManager.Instance.AddSolutions(GlobalSettings.Instance.GetBigSolutionsPackValue());
                break;
        }

        if (gui != null)
        {
            gui.SetSolutionsNumber(PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
        }
    }

    // When layer is selected
    private void SelectLayer(int layer)
    {
        if (levelsManager != null)
        {
            levelsManager.SetCurrentLayerIndex(layer);
        }
    }

    // When new game mode use is confirmed
    public void NewGameModeUseConfirmed(GameModePopup popup, bool confirmed)
    {
        // Remove the event
        popup.gameModeUseConfirmed -= NewGameModeUseConfirmed;
        // Use new game mode
        if (confirmed)
        {
            // A declined prompt keeps the current mode; either way play goes on to the next queued
            // item.
            PlayerDataManager.Instance.SetGameModeID(newGameModeID);
            // The chosen mode also outlives the scene (OnDestroy writes this one back)
            preTutorialGameModeID = newGameModeID;
        }
        // Load next level
        NextLevel();
    }

    // Create events listeners
    private void CreateEventsListeners()
    {
        // Each += must be matched in RemoveEventsListeners; that method runs from both OnDisable
        // and OnDestroy, and a second -= of a handler already removed does nothing.
        if(levelsManager != null)
        {
            // Level completed
            levelsManager.levelCompleted += LevelCompleted;
            // Level started
            levelsManager.levelStarted += LevelStarted;
            // Tutorial
            levelsManager.showTutorialStep += ShowTutorialStep;
        }

        if (gui != null)
        {
            // Restart current level
            gui.restartLevel += RestartLevel;
            // Load next level
            gui.nextLevel += NextLevel;
            // Menu opened or closed
            gui.ingameMenuStateChange += IngameMenuStateChange;
            // Tutorial step was displayed
            gui.tutorialStepDisplayed += TutorialStepDisplayed;
            // Tutorial step was hidden
            gui.tutorialStepHidden += TutorialStepHidden;
            // Solution show
            gui.showSolution += ShowSolution;
            // Select level layer
            gui.selectLayer += SelectLayer;
        }

        // Player data manager
        PlayerDataManager.Instance.gameModeUnlocked += GameModeUnlocked;
        // Singleton events outlive the scene, so missing removal would keep this destroyed
        // component receiving calls.
        PlayerDataManager.Instance.trophyUnlocked += TrophyUnlocked;
        PlayerDataManager.Instance.showRateMePopup += ShowRateMePopup;

        // IAP Processing started / finished / result
        IAPManager.Instance.processingStarted += InAppPurchaseProcessingStarted;
        IAPManager.Instance.processingFinished += InAppPurchaseProcessingFinished;
        IAPManager.Instance.purchaseResult += InAppPurchaseFinished;
    }

    // Remove events listeners
    private void RemoveEventsListeners()
    {
        if(levelsManager != null)
        {
            levelsManager.levelCompleted -= LevelCompleted;
            levelsManager.levelStarted -= LevelStarted;
            levelsManager.showTutorialStep -= ShowTutorialStep;
        }

        if (gui != null)
        {
            gui.restartLevel -= RestartLevel;
            gui.nextLevel -= NextLevel;
            gui.ingameMenuStateChange -= IngameMenuStateChange;
            gui.tutorialStepDisplayed -= TutorialStepDisplayed;
            gui.tutorialStepHidden -= TutorialStepHidden;
            gui.showSolution -= ShowSolution;
            gui.selectLayer -= SelectLayer;
        }

        // Player data manager
        PlayerDataManager.Instance.gameModeUnlocked -= GameModeUnlocked;
        PlayerDataManager.Instance.trophyUnlocked -= TrophyUnlocked;
        PlayerDataManager.Instance.showRateMePopup -= ShowRateMePopup;

        // IAP Processing started / finished / result
        IAPManager.Instance.processingStarted -= InAppPurchaseProcessingStarted;
        IAPManager.Instance.processingFinished -= InAppPurchaseProcessingFinished;
        IAPManager.Instance.purchaseResult -= InAppPurchaseFinished;
    }
}
