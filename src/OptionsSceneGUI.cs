/*
 * Runs the options screen. On start it checks its required references, sets the card image, sets
 * the rotation-speed slider from the stored modifier, shows the sound and music states and
 * localizes the UI. Button handlers log an analytics event and then switch scenes, toggle audio,
 * or swap the main panel for a reset-confirmation panel and back. The slider's 0..1 value maps
 * linearly onto a speed modifier of -1..1, and the modifier is stored on every change.
 */
using UnityEngine;

public class OptionsSceneGUI : SceneEngine 
{
	public UIRoot ngui;
	public UITexture card;
	public GUIImagesPaths cardImagesPaths;
	public string cardImage = "card_architect";

	public UIPanel mainPanel;
	public UIPanel confirmPanel;

	public UISlider rotationSpeedSlider;
	public GUIOptionsAudoToggleButton soundButton;
	public GUIOptionsAudoToggleButton musicButton;

	private void Start()
	{
		// Any missing required reference stops setup, so the card, slider, audio buttons and text
		// stay as they were placed in the scene.
		if (CheckForErrors()) {
			return;
		}

		if (card != null) {
			card.mainTexture = ResourcesImagesLoader.GetTextureForImage(cardImage, cardImagesPaths);
		}

		// The slider and the audio buttons are optional and are not checked by CheckForErrors, so
		// each is null-checked here.
		if (rotationSpeedSlider != null) {
			rotationSpeedSlider.sliderValue = ConvertRotationSpeedToSliderValue(PlayerDataManager.Instance.GetRotationSpeedModifier());
		}

		UpdateAudioButtonsStates();

		LocalizationManager.Instance.LocalizeNGUI();

		AnalyticsManager.Instance.Log.Options.LogOpenScreenEvent();
	}

	/// <summary>
	/// Logs and returns true for the first missing required reference, checked in order: UIRoot,
	/// card, card paths, main panel, confirm panel.
	/// </summary>
	private bool CheckForErrors()
	{
		if (ngui == null) {
			Debug.LogError("Ngui is not set in options scene.");
			return true;
		}
		if (card == null) {
			Debug.LogError("Card is not set in options scene.");
			return true;
		}
		if (cardImagesPaths == null) {
			Debug.LogError("Card images paths are not set in options scene.");
			return true;
		}
		if (mainPanel == null) {
			Debug.LogError("Main panel is not set in options scene.");
			return true;
		}
		if (confirmPanel == null) {
			Debug.LogError("Confirm panel is not set in options scene.");
			return true;
		}
		return false;
	}

	private void UpdateAudioButtonsStates()
	{
		if (soundButton != null) {
			soundButton.UpdateState(BPAudioManager.Instance.IsSoundEnabled());
		}
		if (musicButton != null) {
			musicButton.UpdateState(BPAudioManager.Instance.IsMusicEnabled());
		}
	}



	public void BackButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogBackButtonClick();
		ScenesManager.Instance.ShowMainMenuScene();
	}

	public void ResetButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogResetButtonClick();
		AnalyticsManager.Instance.Log.Options.LogResetPopupOpen();
		// Only the confirmation panel is left active; the Yes and No handlers both restore the
		// main panel.
		NGUITools.SetActive(mainPanel.gameObject, false);
		NGUITools.SetActive(confirmPanel.gameObject, true);
	}

	public void ConfirmYesButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogResetYesButtonClick();
		// Player data is cleared before the panels are swapped back.
		PlayerDataManager.Instance.Reset();
		NGUITools.SetActive(mainPanel.gameObject, true);
		NGUITools.SetActive(confirmPanel.gameObject, false);
	}

	public void ConfirmNoButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogResetNoButtonClick();
		NGUITools.SetActive(mainPanel.gameObject, true);
		NGUITools.SetActive(confirmPanel.gameObject, false);
	}

	public void LanguageButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogLanguageButtonClick();
		ScenesManager.Instance.ShowLanguageSelectionScene();
	}

	public void CreditsButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogCreditsButtonClick();
		ScenesManager.Instance.ShowCreditsScene();
	}

	public void SoundButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogSoundButtonClick();
		// The state shown is updated on the button that sent the click, and audio is toggled only
		// when that button carries a GUIOptionsAudoToggleButton; the toggle returns the new state.
		if (button != null) {
			GUIOptionsAudoToggleButton optionsButton = button.GetComponent<GUIOptionsAudoToggleButton>();
			if (optionsButton != null) {
				bool newState = BPAudioManager.Instance.ToggleSound();
				optionsButton.UpdateState(newState);
			}
		}
	}

	public void MusicButtonClick(GameObject button)
	{
		AnalyticsManager.Instance.Log.Options.LogMusicButtonClick();
		if (button != null) {
			GUIOptionsAudoToggleButton optionsButton = button.GetComponent<GUIOptionsAudoToggleButton>();
			if (optionsButton != null) {
				bool newState = BPAudioManager.Instance.ToggleMusic();
				optionsButton.UpdateState(newState);
			}
		}
	}

	public void OnSliderChange(float newValue)
	{
		// Analytics is logged only when the converted value differs from the stored modifier, but
		// the modifier is stored on every call.
		if (ConvertSliderValueToRotationSpeed(newValue) != PlayerDataManager.Instance.GetRotationSpeedModifier()) {
			AnalyticsManager.Instance.Log.Options.LogRotationSpeedChange(newValue);
		}
		PlayerDataManager.Instance.SetRotationSpeedModifier(ConvertSliderValueToRotationSpeed(newValue));
	}

	/// <summary>
	/// Inverse of ConvertSliderValueToRotationSpeed: modifiers -1, 0 and 1 give slider values 0,
	/// 0.5 and 1, and 0.5 gives 0.5*0.5+0.5 = 0.75.
	/// </summary>
	private float ConvertRotationSpeedToSliderValue(float rotationSpeed)
	{
		return (rotationSpeed * 0.5f) + 0.5f;
	}

	/// <summary>
	/// Maps slider 0..1 onto -1..1; for example 0.25 gives (0.25-0.5)*2 = -0.5.
	/// </summary>
	private float ConvertSliderValueToRotationSpeed(float sliderValue)
	{
		return (sliderValue - 0.5f) * 2.0f;
	}
}
