/*
 * Popup registered as IAPFailed that only hides when OK is clicked.
 */
using UnityEngine;

public class IAPFailedPopup : GlobalPopup {

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.IAPFailed;
	}

	#region UI events

	public void OkButtonClick() {
		Hide();
	}

	#endregion

}
