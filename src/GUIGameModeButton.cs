using UnityEngine;

/// <summary>
/// Game mode GUI element. Works together with <see cref="GameModeSelectionSceneGUI"/>.
/// </summary>
public class GUIGameModeButton : MonoBehaviour {
    /// <summary>
    /// Game mode icon sprite.
    /// </summary>
    public UISprite
        icon;
    
    /// <summary>
    /// Game mode locked icon sprite (lock icon).
    /// </summary>
    public UISprite
        lockedIcon;
    
    /// <summary>
    /// Game mode title label.
    /// </summary>
    public UILabel
        labelTitle;
    
    /// <summary>
    /// Game mode description label.
    /// </summary>
    public UILabel
        labelDescription;
    
    /// <summary>
    /// Play button that is shown only when game mode is set as current.
    /// </summary>
    public GameObject
        playButton;

    /// <summary>
    /// Current game mode marker.
    /// </summary>
    public GameObject
        currentMarker;

    /// <summary>
    /// This localization strings is shown when game mode is locked instead of default title.
    /// </summary>
    public string
        lockedLocalizationStringID = "TITLE_LOCKED";
    
    /// <summary>
    /// Set by SetGameModeInfo; zero until it is called.
    /// </summary>
    private int
        gameModeID;

    private void Start()
    {
        // Only reports a missing reference; the component keeps running either way.
        if (CheckForErrors())
        {
            return;
        }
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
        // Checks stop at the first missing reference, so only one error is logged per button.
        if (icon == null)
        {
            Debug.LogError("Icon is not set for game mode button.");
            return true;
        }

        if (lockedIcon == null)
        {
            Debug.LogError("Locked icon is not set for game mode button.");
            return true;
        }

        if (labelTitle == null)
        {
            Debug.LogError("Title label is not set for game mode button.");
            return true;
        }

        if (labelDescription == null)
        {
            Debug.LogError("Description label is not set for game mode button.");
            return true;
        }

        if (currentMarker == null)
        {
            Debug.LogError("Current marker is not set for game mode button.");
            return true;
        }

        if (playButton == null)
        {
            Debug.LogError("Play button is not set for game mode button.");
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Sets all required game mode info.
    /// </summary>
    /// <param name="newGameModeID">New game mode ID.</param>
    /// <param name="iconFilename">Game mode icon filename.</param>
    /// <param name="title">Game mode localization string ID.</param>
    /// <param name="description">Game mode description localization string ID.</param>
    public void SetGameModeInfo(int newGameModeID, string iconFilename, string title, string description)
    {
        gameModeID = newGameModeID;
        icon.spriteName = iconFilename;
        // Resizes the sprite to the new icon's own size.
        icon.MakePixelPerfect();
        SetTitle(title);
        SetDescription(description);
    }
    
    /// <summary>
    /// 'Locks' the game mode. This means that this button gets disabled,
    /// show corresponding icon and 'unlock' hit.
    /// </summary>
    /// <param name="descriptionLocked">Localization string ID.
    /// This string will be populated with numbersOfStarsRequiredToUnlock param as {0}.</param>
    /// <param name="numbersOfStarsRequiredToUnlock">Numbers of stars required to unlock.</param>
    public void Lock(string descriptionLocked, int numbersOfStarsRequiredToUnlock)
    {
        // The icon and play button are hidden, but the description stays visible to carry the
        // unlock hint.
        NGUITools.SetActive(icon.gameObject, false);
        NGUITools.SetActive(lockedIcon.gameObject, true);
        NGUITools.SetActive(playButton.gameObject, false);
        
        var uiButton = this.GetComponent<UIButton>();
        if (uiButton != null)
        {
            // The UIButton is disabled only when one is attached to this object.
            uiButton.isEnabled = false;
        }

        SetTitle(lockedLocalizationStringID);
        SetDescription(descriptionLocked);

        // Runs after SetDescription so label.text holds the localized pattern. For example, "Need
        // {0} stars" with 30 becomes "Need 30 stars". Without BPLocalize, the previous text is
        // formatted instead.
        labelDescription.text = string.Format(labelDescription.text, numbersOfStarsRequiredToUnlock);
    }
    
    /// <summary>
    /// Marks current game mode button.
    /// </summary>
    public void MarkAsCurrent()
    {
        NGUITools.SetActive(currentMarker, true);
        // The current mode shows its play button as well.
        NGUITools.SetActive(playButton.gameObject, true);
    }
    
    private void SetTitle(string title)
    {
        // A label without BPLocalize keeps its text and the key is ignored; SetDescription behaves
        // the same.
        var localize = labelTitle.GetComponent<BPLocalize>();
        if (localize != null)
        {
            localize.wordKey = title;
            localize.Localize(LocalizationManager.Instance);
        }
    }
    
    private void SetDescription(string description)
    {
        var localize = labelDescription.GetComponent<BPLocalize>();
        if (localize != null)
        {
            localize.wordKey = description;
            localize.Localize(LocalizationManager.Instance);
        }
    }
    
    public int GetGameModeID()
    {
        return gameModeID;
    }
}
