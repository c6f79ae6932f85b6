/*
 * Popup registered as IAPProcessing; it defines no handler that hides it.
 */
using UnityEngine;

public class IAPProcessingPopup : GlobalPopup {

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.IAPProcessing;
	}

}
