/*
 * Drives in-app purchases of solution packs from a hand-built main menu and checks the popups,
 * analytics events, store requests and solution counts. MainMenu.Open wires the menu GUI's popup
 * prefabs and buttons whose message names match their handlers, and Click finds a button under a
 * root by that message name. Choose opens the select popup from the Solutions button, steps so it
 * appears, clicks a pack or Cancel, then runs long enough for the popups to finish fading. Store
 * outcomes are set through GoogleIAB.purchasesSucceed and read back from its requested SKUs, while
 * analytics are read from FlurryAndroid's logged events.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The main menu scene as it holds the buttons and popups the services are reached through.</summary>
public static class MainMenu
{
	public static UIRoot Open()
	{
		UIRoot root = null;
		Host.Build(() =>
		{
			root = Ui.Root();
			GameObject menu = Ui.Child(root.gameObject, "Main Menu");
			MainSceneGUI gui = menu.AddComponent<MainSceneGUI>();
			gui.ngui = root;
			gui.iapSelectPopupPrefab = Ui.Popup<IAPSelectPopup>("LABEL_IAP_SELECT");
			foreach (string function in new[] { "BuySmallPackButtonClick", "BuyMediumPackButtonClick", "CancelButtonClick" })
			{
				// The select popup's buttons send their messages to the popup, so the pack and
				// cancel buttons reach the popup's own handlers.
				Ui.Button(gui.iapSelectPopupPrefab.gameObject, function, gui.iapSelectPopupPrefab.gameObject, function);
			}
			gui.iapSuccessPopupPrefab = Ui.Popup<IAPSuccessPopup>("LABEL_IAP_SUCCESS");
			gui.iapFailedPopupPrefab = Ui.Popup<IAPFailedPopup>("LABEL_IAP_FAILED");
			gui.iapDisabledPopupPrefab = Ui.Popup<IAPDisabledPopup>("LABEL_IAP_DISABLED");
			gui.iapProcessingPopupPrefab = Ui.Popup<IAPProcessingPopup>("LABEL_IAP_PROCESSING");
			foreach (string function in new[] { "PlayButtonClick", "AchievementsButtonClick", "LeaderboardsButtonClick", "GooglePlayGameServicesButtonClick", "SolutionsButtonClick" })
			{
				// Menu buttons send to the menu object, where the GUI component receives them.
				Ui.Button(menu, function, menu, function);
			}
		});
		Host.Step();
		return root;
	}

	/// <summary>Clicks the button under the root whose message is the function.</summary>
	public static void Click(UIRoot root, string function)
	{
		// Find returns the first button with that message; if none matches it returns null, and
		// reading .gameObject then throws.
		Ui.Click(System.Array.Find(root.GetComponentsInChildren<UIButtonMessage>(), b => b.functionName == function).gameObject);
	}
}

public class PurchasesTests : GameTest
{
	private readonly UIRoot root;

	public PurchasesTests()
	{
		root = MainMenu.Open();
	}

	private float Alpha<T>() where T : GlobalPopup
	{
		T popup = root.GetComponentInChildren<T>();
		// A popup that is gone counts as alpha 0, so 0 covers both faded-out and removed popups.
		return popup == null ? 0 : popup.GetComponent<UIPanelAlpha>().alpha;
	}

	private void Choose(string function)
	{
		MainMenu.Click(root, "SolutionsButtonClick");
		// The step lets the select popup appear before its buttons are searched.
		Host.Step();
		MainMenu.Click(root, function);
		Run(1.5f);
	}

	private List<string> Actions()
	{
		// Keeps only the buying-behaviour events and maps each to its action value, in logged
		// order.
		return FlurryAndroid.loggedEvents.FindAll(e => e.Key == "IAP - Buying behaviour").ConvertAll(e => e.Value["action"]);
	}

	[Fact]
	public void UnpaidPurchaseFromTheMenuShowsFailureAndAddsNothing()
	{
		int solutions = PlayerDataManager.Instance.GetNumberOfSolutionsLeft();
		Choose("BuySmallPackButtonClick");

		Assert.Equal(new[] { "Open buy solutions popup (menu screen)", "Buy 5 solutions (menu screen)" }, Actions());
		Assert.Equal(new[] { "solutions_pack_small" }, GoogleIAB.requestedSkus);
		Assert.NotNull(root.GetComponentInChildren<IAPProcessingPopup>());
		// The processing popup remains but has faded out, while the failure popup is fully shown.
		Assert.Equal(0, Alpha<IAPProcessingPopup>());
		Assert.Equal(1, Alpha<IAPFailedPopup>());
		Assert.Null(root.GetComponentInChildren<IAPSelectPopup>());
		Assert.Equal(solutions, PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("BuySmallPackButtonClick", "solutions_pack_small", 5)]
	[InlineData("BuyMediumPackButtonClick", "solutions_pack_big", 15)]
	public void PaidPackAddsItsSolutionsAndSavesThem(string button, string sku, int added)
	{
		int solutions = PlayerDataManager.Instance.GetNumberOfSolutionsLeft();
		GoogleIAB.purchasesSucceed = true;
		Choose(button);

		Assert.Equal(new[] { sku }, GoogleIAB.requestedSkus);
		Assert.Equal(1, Alpha<IAPSuccessPopup>());
		Assert.Equal(0, Alpha<IAPProcessingPopup>());
		Assert.Equal(solutions + added, PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
		// A new manager reading the save shows that the added solutions were written to disk.
		Assert.Equal(solutions + added, new PlayerDataManager().GetNumberOfSolutionsLeft());
	}

	[Fact]
	public void GenericApiShowsTheDisabledPopup()
	{
		// With the generic API no store request is made, and the disabled popup is shown instead.
		IAPManager.Instance.SetAPI(IAPsAPIType.Generic);
		Choose("BuySmallPackButtonClick");

		Assert.Equal(1, Alpha<IAPDisabledPopup>());
		Assert.Equal(0, Alpha<IAPProcessingPopup>());
		Assert.Empty(GoogleIAB.requestedSkus);
	}

	[Fact]
	public void CancelBuysNothing()
	{
		GoogleIAB.purchasesSucceed = true;
		int solutions = PlayerDataManager.Instance.GetNumberOfSolutionsLeft();
		Choose("CancelButtonClick");

		// The action is at index 1 because index 0 is the opening of the select popup, as the
		// unpaid test shows.
		Assert.Equal("Cancel (menu screen)", Actions()[1]);
		Assert.Empty(GoogleIAB.requestedSkus);
		Assert.Null(root.GetComponentInChildren<GlobalPopup>());
		Assert.Equal(solutions, PlayerDataManager.Instance.GetNumberOfSolutionsLeft());
	}
}
