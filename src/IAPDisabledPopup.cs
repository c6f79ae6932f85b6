/*
 * Popup registered as IAPDisabled that only hides when OK is clicked.
 */
using UnityEngine;

public class IAPDisabledPopup : GlobalPopup {

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.IAPDisabled;
	}

	#region UI events

	public void OkButtonClick() {
		Hide();
	}

	#endregion

}
