/*
 * Asks whether to spend a solution, showing how many are left, and raises actionConfirmed after
 * the popup finishes hiding, only if Yes was clicked. Each opening and each answer is logged.
 */
using UnityEngine;

public class IAPUseConfirmPopup : GlobalPopup {

	public UILabel solutionsLabel;

	/// <summary>
	/// Set by the Yes and No buttons and read once hiding completes.
	/// </summary>
	private bool confirmed = false;

	public event IAPUseConfirmPopupEvent actionConfirmed;

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.IAPUseConfirm;
	}

	public override void Show() {
		base.Show();
		AnalyticsManager.Instance.Log.IAP.LogUseSolutionPopupOpen();
		if (solutionsLabel != null) {
			BPLocalize loc = solutionsLabel.GetComponent<BPLocalize>();
			if (loc != null) {
				loc.Localize(LocalizationManager.Instance);
				loc.UpdateLocalisationText(string.Format(solutionsLabel.text, PlayerDataManager.Instance.GetNumberOfSolutionsLeft()));
			}
		}
	}

	#region UI events

	public void YesButtonClick() {
		AnalyticsManager.Instance.Log.IAP.LogUseSolutionPopupYesButtonClick();
		confirmed = true;
		Hide();
	}

	public void NoButtonClick() {
		AnalyticsManager.Instance.Log.IAP.LogUseSolutionPopupNoButtonClick();
		confirmed = false;
		Hide();
	}

	#endregion

	/// <summary>
	/// Runs after Hide finishes; the event goes out before the base teardown, and No sets confirmed
	/// false so nothing is raised.
	/// </summary>
	protected override void HideCompletely() {
		if (confirmed && actionConfirmed != null) {
			actionConfirmed(this);
		}
		base.HideCompletely();
	}
}
