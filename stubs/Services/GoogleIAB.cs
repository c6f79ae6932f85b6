// Stand-in for the Prime31 Google Play in-app billing plug-in (GoogleIAB and its GoogleIABManager
// events). No store is reached: each purchase is recorded and answered on the next frame, as the
// device's messages arrive, unpaid (failed) unless the host sets purchasesSucceed. A purchase
// before init (with a key) fails.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	/// <summary>Host side: whether a purchase is paid.</summary>
	public static bool purchasesSucceed;
	public static string publicKey;
	public static readonly List<string> requestedSkus = new List<string>();

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB.init");
		GoogleIAB.publicKey = publicKey;
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct: " + sku);
		requestedSkus.Add(sku);
		if (string.IsNullOrEmpty(publicKey))
		{
			GoogleIABManager.PurchaseFailed("Billing is not initialized");
		}
		else if (purchasesSucceed)
		{
			GoogleIABManager.PurchaseSucceeded(sku);
		}
		else
		{
			GoogleIABManager.PurchaseFailed("Purchase of " + sku + " was not paid");
		}
	}
}

public class GoogleIABManager : MonoBehaviour
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	private static GoogleIABManager instance;
	private static readonly List<Action> answers = new List<Action>();

	internal static void PurchaseSucceeded(string sku) { Answer(() => purchaseSucceededEvent?.Invoke(sku)); }
	internal static void PurchaseFailed(string error) { Answer(() => purchaseFailedEvent?.Invoke(error)); }

	private static void Answer(Action answer)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<GoogleIABManager>();
		}
		answers.Add(answer);
	}

	void Update()
	{
		Action[] due = answers.ToArray();
		answers.Clear();
		foreach (Action answer in due)
		{
			answer();
		}
	}
}
