/*
 * Confirmation popup for switching game mode. The label's localized text serves as a template
 * filled with the mode's title. The yes or no choice is reported through gameModeUseConfirmed when
 * the popup finishes hiding.
 */
using UnityEngine;

public delegate void GameModePopupConfrimEvent (GameModePopup popup, bool confirmed);

public class GameModePopup : GlobalPopup {
	
	public event GameModePopupConfrimEvent gameModeUseConfirmed;
	
	public UILabel contentLabel;
	
	private bool confirmed = false;
	
	public override GlobalPopupsIDs GetID ()
	{
		return GlobalPopupsIDs.GameModePopup;
	}
	
	public void SetGameModeFromID (int gamemodeID) 
	{
		if (contentLabel != null) 
		{
			var localize = contentLabel.GetComponent<BPLocalize>();
			if (localize != null) 
			{
				localize.Localize(LocalizationManager.Instance);
			}
			
			GameModeData gamemodeEntry = GameDataManager.Instance.GetGameModeWithID(gamemodeID, true);
			// After localization, the label text is used as the format string, so it needs a {0}
			// for the mode title.
			contentLabel.text = string.Format(contentLabel.text, LocalizationManager.Instance.Get(gamemodeEntry.GetTitle(), LocalizationPages.GameModeSelectionScreen));
		}
	}
	
	public void YesButtonClick () 
	{
		confirmed = true;
		Hide();
	}
	
	public void NoButtonClick () 
	{	
		confirmed = false;
		Hide();
	}
	
	protected override void HideCompletely ()
	{
		// Raised before the base call destroys the object, so handlers can still read the popup.
		if (gameModeUseConfirmed != null) 
		{
			gameModeUseConfirmed(this, confirmed);
		}
		
		base.HideCompletely();
	}
}
