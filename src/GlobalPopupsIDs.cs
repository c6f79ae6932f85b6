/*
 * Identifiers for global popups: generic, rate-me, the purchase stages, game mode and quit.
 */
using UnityEngine;

public enum GlobalPopupsIDs
{
	Generic,
	RateMe,
	IAPDisabled,
	IAPFailed,
	IAPProcessing,
	IAPSelect,
	IAPSuccess,
	IAPUseConfirm,
	GameModePopup,
	GameQuitPopup
}
