/*
 * States of the rate-me popup, from never shown to the button the player chose.
 */
using UnityEngine;

public enum RateMePopupStatus
{
	WasNotDisplayed = 0,
	RateButtonClicked = 1,
	RemindButtonClicked = 2,
	DontAskAgainButtonClicked = 3
}
