/*
 * Runs the in-game menu: Start gathers the assigned buttons and makes each click report to
 * ButtonClick, which turns the clicked object into a GUIGameMenuButtons value and raises
 * buttonClicked. The sound and music toggles are set from the audio manager's flags at start and
 * again whenever UpdateAudioButtonsStates is called. Show logs an analytics event before
 * activating the menu; Hide only deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIGameMenu : MonoBehaviour
{
    public UIButton continueButton;
    public UIButton levelSelectButton;
    public UIButton levelPackSelectionButton;
    public UIButton mainMenuButton;
    public GUIGameMenuAudioToggleButton soundButton;
    public GUIGameMenuAudioToggleButton musicButton;

    /// <summary>
    /// Holds only the button fields that are assigned; CreateButtonsList fills it and
    /// AssignMessagesToButtons reads it.
    /// </summary>
    private List<UIButton> buttons;

    public event GUIGameMenuEventButtonClicked buttonClicked;

    void Start()
    {
        // The list must exist before messages are attached, so these two calls keep this order.
        CreateButtonsList();
        AssignMessagesToButtons();
        UpdateAudioButtonsStates();

        LocalizationManager.Instance.LocalizeGameObject(gameObject);
    }

    private void CreateButtonsList()
    {
        buttons = new List<UIButton>();

        if( continueButton != null )
        {
            buttons.Add( continueButton );
        }
        if( levelSelectButton != null )
        {
            buttons.Add( levelSelectButton );
        }
        if( levelPackSelectionButton != null )
        {
            buttons.Add( levelPackSelectionButton );
        }
        if( mainMenuButton != null )
        {
            buttons.Add( mainMenuButton );
        }
        if( soundButton != null )
        {
            // The audio toggles contribute the UIButton on their own game object.
            buttons.Add( soundButton.GetComponent<UIButton>() );
        }
        if( musicButton != null )
        {
            buttons.Add( musicButton.GetComponent<UIButton>() );
        }
    }

    private void AssignMessagesToButtons()
    {
        foreach ( UIButton button in buttons ) 
        {
            // Each call adds a new component, and Start runs once, so each button gets one.
            var uiButtonMessage = button.gameObject.AddComponent<UIButtonMessage>();
            uiButtonMessage.target = gameObject;
            // The handler is found by this string, so renaming ButtonClick silently stops click
            // routing.
            uiButtonMessage.functionName = "ButtonClick";
        }
    }

    public void UpdateAudioButtonsStates()
    {
        if( soundButton != null )
        {
            soundButton.UpdateState( BPAudioManager.Instance.IsSoundEnabled() );
        }
        if( musicButton != null )
        {
            musicButton.UpdateState( BPAudioManager.Instance.IsMusicEnabled() );
        }
    }

    /// <summary>
    /// Checks the fields in order and the first match wins; a click from any other object, or one
    /// with no subscribers, raises nothing.
    /// </summary>
    private void ButtonClick( GameObject button )
    {
        if( buttonClicked == null )
        {
            return;
        }

        if( continueButton != null && button == continueButton.gameObject )
        {
            buttonClicked( GUIGameMenuButtons.Continue );
        }
        else if( levelSelectButton != null && button == levelSelectButton.gameObject )
        {
            buttonClicked( GUIGameMenuButtons.LevelSelect );
        }
        else if( levelPackSelectionButton != null && button == levelPackSelectionButton.gameObject )
        {
            buttonClicked( GUIGameMenuButtons.LevelPackSelect );
        }
        else if( mainMenuButton != null && button == mainMenuButton.gameObject )
        {
            buttonClicked( GUIGameMenuButtons.MainMenu );
        }
        else if( soundButton != null && button == soundButton.gameObject )
        {
            buttonClicked( GUIGameMenuButtons.Sound );
        }
        else if( musicButton != null && button == musicButton.gameObject )
        {
            buttonClicked( GUIGameMenuButtons.Music );
        }
    }

    public void Show()
    {
        AnalyticsManager.Instance.Log.Game.LogIngameMenuOpen();

        gameObject.SetActive( true );
    }

    public void Hide()
    {
        gameObject.SetActive( false );
    }
}

public delegate void GUIGameMenuEventButtonClicked(GUIGameMenuButtons button);
public delegate void GUIEventSelectLevelLayer(int layer);

public enum GUIGameMenuButtons
{
	Continue,
	LevelSelect,
	LevelPackSelect,
	MainMenu,
	Sound,
	Music
}
