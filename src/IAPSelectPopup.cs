/*
 * Offers two solution packs to buy and reports the choice to listeners. The caller registers which
 * screen opened it, and that screen picks the analytics events for opening, buying and cancelling.
 * A buy click records the pack and hides the popup; itemSelected fires only once hiding completes,
 * and a cancel leaves the item at None so nothing is raised. Show fills the label's localized text
 * with the number of solutions left.
 */
using UnityEngine;

public delegate void IAPSelectPopupEvent(IAPSelectPopup popup, IAPs itemSelected);
public delegate void IAPUseConfirmPopupEvent(IAPUseConfirmPopup popup);

public class IAPSelectPopup : GlobalPopup {

	public UILabel label;

	private IAPSelectPopupScreen _screen;
	/// <summary>
	/// Stays None unless a buy button is clicked.
	/// </summary>
	private IAPs item = IAPs.None;

	public event IAPSelectPopupEvent itemSelected;

	public override void Show() {
		base.Show();
		if (label != null) {
			BPLocalize loc = label.GetComponent<BPLocalize>();
			if (loc != null) {
				loc.Localize(LocalizationManager.Instance);
				// The label's text after localizing serves as a format string, with the solutions
				// count filling its first placeholder.
				loc.UpdateLocalisationText(string.Format(label.text, PlayerDataManager.Instance.GetNumberOfSolutionsLeft()));
			}
		}
	}

	public void RegisterWithScreen(IAPSelectPopupScreen screen) {
		_screen = screen;
		switch(_screen) {
		case IAPSelectPopupScreen.GameScreen:
			AnalyticsManager.Instance.Log.IAP.LogOpenBuySolutionsPopupInGameScreen();
			break;
		case IAPSelectPopupScreen.MainMenu:
			AnalyticsManager.Instance.Log.IAP.LogOpenBuySolutionsPopupInMenuScreen();
			break;
		}
	}

	public override GlobalPopupsIDs GetID() {
		return GlobalPopupsIDs.IAPSelect;
	}

	#region UI events

	public void BuySmallPackButtonClick() {
		switch(_screen) {
		case IAPSelectPopupScreen.GameScreen:
			AnalyticsManager.Instance.Log.IAP.LogBuySmallSolutionsPackFromGameScreen();
			break;
		case IAPSelectPopupScreen.MainMenu:
			AnalyticsManager.Instance.Log.IAP.LogBuySmallSolutionsPackFromMenuScreen();
			break;
		}
		item = IAPs.SmallSolutionsPack;
		Hide();
	}

	public void BuyMediumPackButtonClick() {
		switch(_screen) {
		case IAPSelectPopupScreen.GameScreen:
			AnalyticsManager.Instance.Log.IAP.LogBuyBigSolutionsPackFromGameScreen();
			break;
		case IAPSelectPopupScreen.MainMenu:
			AnalyticsManager.Instance.Log.IAP.LogBuyBigSolutionsPackFromMenuScreen();
			break;
		}
		item = IAPs.BigSolutionsPack;
		Hide();
	}

	public void CancelButtonClick() {
		switch(_screen) {
		case IAPSelectPopupScreen.GameScreen:
			AnalyticsManager.Instance.Log.IAP.LogPurchaseCancelInGameScreen();
			break;
		case IAPSelectPopupScreen.MainMenu:
			AnalyticsManager.Instance.Log.IAP.LogPurchaseCancelInMenuScreen();
			break;
		}
		Hide();
	}

	#endregion

	protected override void HideCompletely() {
		if (itemSelected != null && item != IAPs.None) {
			itemSelected(this, item);
		}
		base.HideCompletely();
	}

}
