using UnityEngine;

/// <summary>
/// This class will manage GameScreenPausePopup Audio button behaviour.
/// It's pretty similar to <see cref="GUIOptionsAudoToggleButton"/>.
/// This class expect two UISprites - one displaying ON and the other
/// displaying OFF.
/// </summary>
public class GUIGameMenuAudioToggleButton : GUIOptionsAudoToggleButton {
    /// <summary>
    /// Sprite that is displayed when audio is turned on.
    /// </summary>
    public UISprite
        stateOnSprite;

    /// <summary>
    /// Sprite that is displayed when audio is turned off.
    /// </summary>
    public UISprite
        stateOffSprite;

    /// <summary>
    /// Updates the audio icon on the button to match the current audio state.
    /// </summary>
    /// <param name='state'>
    /// New audio state.
    /// </param>
    public override void UpdateState(bool state)
    {
        // If either sprite is unassigned, nothing changes and the base UpdateState is not called.
        if (stateOnSprite == null || stateOffSprite == null)
        {
            return;
        }
        // Afterwards exactly one of the two sprites is active.
        NGUITools.SetActive( stateOnSprite.gameObject, state);
        NGUITools.SetActive( stateOffSprite.gameObject, !state);
    }
}
