/*
 * Popup registered as IAPSuccess that only hides when OK is clicked.
 */
using UnityEngine;

public class IAPSuccessPopup : GlobalPopup {

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.IAPSuccess;
	}

	#region UI events

	public void OkButtonClick() {
		Hide();
	}

	#endregion

}
