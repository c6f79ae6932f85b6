using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class adds game mode buttons on corresponding scene (screen).
/// It will generate all game mode buttons to any empty behaviour on scene
/// (with only this script attached). Also this class checks whether game modes
/// are locked or not and takes required actions.
/// </summary>
public class GameModeSelectionSceneGUI : SceneEngine {
    /// <summary>
    /// Game mode button prefab. It will be instantiated as many times
    /// as game modes exist. The only component that this prefab expects is
    /// <see cref="GUIGameModeButton"/>.
    /// </summary>
    public GUIGameModeButton
        gameModeButtonPrefab;
    
    /// <summary>
    /// Game mode buttons container. This object serves as a parent to all
    /// instantiated game mode buttons. It should be empty and just with this script attached.
    /// Water element can be used for this. Be sure that it is placed properly on screen.
    /// </summary>
    public GameObject
        gameModeButtonsContainer;

    /// <summary>
    /// This is the number of total stars. 
    /// </summary>
    public UILabel
        starsNumberLabel;

    /// <summary>
    /// This is the shift between two play buttons.
    /// </summary>
    public float
        buttonsShift = 280.0f;
    
    void Start()
    {
        // Scene setup stops before any label or button is touched if a reference is missing.
        if (CheckForErrors())
        {
            return;
        }

        starsNumberLabel.text = string.Format("{0}", PlayerDataManager.Instance.GetBestTotalStarsNumberForAllLevelPacks());
        
        // Localizes the scene's existing labels; the buttons created next localize their own
        // labels through BPLocalize.
        LocalizationManager.Instance.LocalizeNGUI();
        CreateGameModeButtons();
        
        AnalyticsManager.Instance.Log.GameModes.LogOpenScreenEvent();
    }
    
    /// <summary>
    /// This method will go through all the required game mode buttons properties and
    /// check if they are set. If element is not set - error message will be shown.
    /// </summary>
    /// <returns>
    /// <c>true</c> if any element is not set, otherwise <c>false</c>.
    /// </returns>
    private bool CheckForErrors()
    {
        if (gameModeButtonPrefab == null)
        {
            Debug.LogError("Game mode button prefab is not set");
            return true;
        }
        if (gameModeButtonsContainer == null)
        {
            Debug.LogError("Game mode buttons container is not set");
            return true;
        }
        if (starsNumberLabel == null)
        {
            Debug.LogError("Stars number label is not set");
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Creates game mode buttons. Sets all required info for them -
    /// title, icon, description, current game mode marker, etc.
    /// </summary>
    private void CreateGameModeButtons()
    {
        List<GameModeData> gameModes = GameDataManager.Instance.GetAllGameModes(true);
        GUIGameModeButton buttonCopy;
        UIButtonMessage uiButtonMessageComponent;
        int index = 0;
        foreach (var gameMode in gameModes)
        {
            // instantiate button
            buttonCopy = Instantiate(gameModeButtonPrefab) as GUIGameModeButton;
            // Parent is set before scale and position so both are local to the container.
            buttonCopy.transform.parent = gameModeButtonsContainer.transform;
            // Buttons are shown at 90% of the prefab size.
            buttonCopy.transform.localScale = Vector3.one * 0.9f;
            // Buttons are centred on the container. For example, with 3 modes and a shift of 280,
            // x is -280, 0 and 280; a single mode sits at 0.
            buttonCopy.transform.localPosition = new Vector3(index * buttonsShift - buttonsShift * (gameModes.Count - 1) * 0.5f, 0, 0);

            // set button info
            buttonCopy.SetGameModeInfo(gameMode.GetID(), gameMode.GetBigIconFilename(), gameMode.GetTitle(), gameMode.GetDescription());
            
            // switch button to 'lock' state if not unlocked
            if (!PlayerDataManager.Instance.IsGameModeUnlockedWithID(gameMode.GetID()))
            {
                // Lock runs after SetGameModeInfo, so it overrides the title and description just
                // set.
                buttonCopy.Lock(gameMode.GetDescriptionLocked(), gameMode.GetNumberOfStarsRequiredToUnlock());
            }
            
            // mark as current if it is current
            if (PlayerDataManager.Instance.GetCurrentGameModeID() == gameMode.GetID())
            {
                // A locked mode can still be marked current; MarkAsCurrent does not undo the lock.
                buttonCopy.MarkAsCurrent();
            }
            
            // add reacting for button click
            uiButtonMessageComponent = buttonCopy.gameObject.AddComponent<UIButtonMessage>();
            // Clicks are routed by method name to GameModeButtonClick on this object, which
            // receives the button object.
            uiButtonMessageComponent.target = this.gameObject;
            uiButtonMessageComponent.functionName = "GameModeButtonClick";

            index++;
        }
    }

    /// <summary>
    /// This method is a reaction on 'Back' button press.
    /// It switches to previous screen.
    /// </summary>
    public void BackButtonClick(GameObject button)
    {
        AnalyticsManager.Instance.Log.GameModes.LogBackButtonClick();
        ScenesManager.Instance.ShowPreviousScene();
    }
    
    /// <summary>
    /// This method is a reaction on game mode button press.
    /// It sets clicked game mode as current.
    /// </summary>
    public void GameModeButtonClick(GameObject button)
    {
        var clickedGameModeButton = button.GetComponent<GUIGameModeButton>();
        if (clickedGameModeButton != null)
        {
            // IDs 1 to 3 only pick the analytics event. Any other ID is still set as current.
            switch (clickedGameModeButton.GetGameModeID())
            {
                case GameModesSettings.NORMAL_MODE_ID:
                    AnalyticsManager.Instance.Log.GameModes.LogNormalButtonClick();
                    break;
                case GameModesSettings.ADVANCED_MODE_ID:
                    AnalyticsManager.Instance.Log.GameModes.LogAdvancedButtonClick();
                    break;
                case GameModesSettings.PRO_MODE_ID:
                    AnalyticsManager.Instance.Log.GameModes.LogProButtonClick();
                    break;
            }

            // The mode is stored before leaving, so the previous scene reads the new mode.
            PlayerDataManager.Instance.SetGameModeID(clickedGameModeButton.GetGameModeID());
            ScenesManager.Instance.ShowPreviousScene();
        }
    }
}
