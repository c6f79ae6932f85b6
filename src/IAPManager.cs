/*
 * The class is a plain object, not a MonoBehaviour, and Instance creates it on first use. The
 * first Google Play purchase subscribes to the billing success and failure events and initializes
 * billing with the public key. The flag keeps later purchases from doing either again. Each
 * billing answer goes through FinishPurchase, which takes the stored item, clears it and then
 * raises the events. Only the latest item is held, so a second purchase before an answer replaces
 * it.
 */
using UnityEngine;

/// <summary>
/// Buys IAPs items through the store of the set API. A purchase raises processingStarted, then, on
/// the store's answer, processingFinished and purchaseResult. APIs without a store here answer
/// Disabled through purchaseResult only, as no processing popup could show before the answer.
/// </summary>
public class IAPManager
{
	private static IAPManager instance;

	public event IAPEventProcessingStarted processingStarted;
	public event IAPEventProcessingFinished processingFinished;
	public event IAPEventPurchaseResult purchaseResult;

	/// <summary>
	/// Starts as Generic, so purchases answer Disabled until SetAPI chooses Google Play.
	/// </summary>
	private IAPsAPIType api = IAPsAPIType.Generic;
	private bool googleIABInitialized;
	private IAPs itemInPurchase = IAPs.None;

	public static IAPManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new IAPManager();
			}
			return instance;
		}
	}

	public void SetAPI(IAPsAPIType apiType)
	{
		api = apiType;
	}

	public void Purchase(IAPs item)
	{
		itemInPurchase = item;
		switch (api)
		{
		case IAPsAPIType.GooglePlayIAPs:
			if (processingStarted != null)
			{
				processingStarted();
			}
			InitGoogleIAB();
			Debug.Log("Purchasing " + item + " using Google Play billing.");
			GoogleIAB.purchaseProduct(GetGooglePlaySku(item));
			break;

		default:
			Debug.Log("Purchases are disabled for the " + api + " API.");
			if (purchaseResult != null)
			{
				purchaseResult(item, IAPResult.Disabled);
			}
			break;
		}
	}

	private void InitGoogleIAB()
	{
		if (!googleIABInitialized)
		{
			GoogleIABManager.purchaseSucceededEvent += GoogleIABPurchaseSucceeded;
			GoogleIABManager.purchaseFailedEvent += GoogleIABPurchaseFailed;
			GoogleIAB.init(BuildSettings.Instance.GetGooglePublicKey());
			googleIABInitialized = true;
		}
	}

	private string GetGooglePlaySku(IAPs item)
	{
		switch (item)
		{
		case IAPs.SmallSolutionsPack:
			return "solutions_pack_small";
		case IAPs.BigSolutionsPack:
			return "solutions_pack_big";
		default:
			// Any other item uses its enum name as the SKU. For example, IAPs.SmallSolutionsPack
			// gives "solutions_pack_small", but an unlisted item gives its own name.
			return item.ToString();
		}
	}

	private void GoogleIABPurchaseSucceeded(string sku)
	{
		Debug.Log("Google Play purchase succeeded: " + sku);
		FinishPurchase(IAPResult.Success);
	}

	private void GoogleIABPurchaseFailed(string error)
	{
		Debug.Log("Google Play purchase failed: " + error);
		FinishPurchase(IAPResult.Failed);
	}

	private void FinishPurchase(IAPResult result)
	{
		// The item is read before it is reset to None, so the result still names the purchased
		// item.
		IAPs item = itemInPurchase;
		itemInPurchase = IAPs.None;
		if (processingFinished != null)
		{
			processingFinished();
		}
		if (purchaseResult != null)
		{
			purchaseResult(item, result);
		}
	}
}
