/*
 * Quit confirmation popup. Yes saves player data and quits the application without hiding the
 * popup. No hides the popup like any other global popup.
 */
using UnityEngine;

public class GameQuitPopup : GlobalPopup {
	
	public UILabel contentLabel;
	
	private bool confirmed = false;
	
	public override GlobalPopupsIDs GetID ()
	{
		return GlobalPopupsIDs.GameQuitPopup;
	}
	
	public void YesButtonClick () 
	{
		confirmed = true;
		PlayerDataManager.Instance.Save();
		Application.Quit();
	}
	
	public void NoButtonClick () 
	{	
		confirmed = false;
		Hide();
	}
	
	protected override void HideCompletely ()
	{
		Debug.Log("HideCompletely");
		base.HideCompletely();
	}
}
