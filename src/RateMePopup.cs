/*
 * Asks the player to rate the game; each button logs its click, hides the popup and saves a
 * RateMePopupStatus, and Rate also opens the rate URL from BuildSettings.
 */
using UnityEngine;

public class RateMePopup : GlobalPopup {

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.RateMe;
	}

	/// <summary>
	/// Each showing is logged as a popup open.
	/// </summary>
	public override void Show() {
		base.Show();
		AnalyticsManager.Instance.Log.Social.LogRatePopupOpen();
	}

	#region UI events

	public void RateButtonClick() {
		AnalyticsManager.Instance.Log.Social.LogRatePopupYesButtonClick();
		Application.OpenURL(BuildSettings.Instance.GetRateMeURL());
		Hide();
		PlayerDataManager.Instance.SetRateMePopupStatus(RateMePopupStatus.RateButtonClicked);
	}

	public void RemindButtonClick() {
		AnalyticsManager.Instance.Log.Social.LogRatePopupLaterButtonClick();
		Hide();
		PlayerDataManager.Instance.SetRateMePopupStatus(RateMePopupStatus.RemindButtonClicked);
	}

	public void DontAskAgainButtonClick() {
		AnalyticsManager.Instance.Log.Social.LogRatePopupNeverButtonClick();
		Hide();
		PlayerDataManager.Instance.SetRateMePopupStatus(RateMePopupStatus.DontAskAgainButtonClicked);
	}

	#endregion

}
