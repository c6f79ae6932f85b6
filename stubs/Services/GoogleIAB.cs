// Stand-in for the Prime31 Google Play in-app billing plug-in (GoogleIAB and its GoogleIABManager
// events). No store is reached: each purchase is recorded and answered on the next frame (the
// plug-in's answers come back through its manager object), unpaid (failed) unless the host sets
// purchasesSucceed. A purchase before init (with a key) fails.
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
		bool paid = purchasesSucceed;
		string key = publicKey;
		GoogleIABManager.AnswerNextFrame(() =>
		{
			if (string.IsNullOrEmpty(key))
			{
				GoogleIABManager.PurchaseFailed("Billing is not initialized");
			}
			else if (paid)
			{
				GoogleIABManager.PurchaseSucceeded(sku);
			}
			else
			{
				GoogleIABManager.PurchaseFailed("Purchase of " + sku + " was not paid");
			}
		});
	}
}

public static class GoogleIABManager
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void PurchaseSucceeded(string sku) { purchaseSucceededEvent?.Invoke(sku); }
	internal static void PurchaseFailed(string error) { purchaseFailedEvent?.Invoke(error); }

	internal static void AnswerNextFrame(Action answer)
	{
		GameObject go = new GameObject("GoogleIABManager");
		UnityEngine.Object.DontDestroyOnLoad(go);
		go.AddComponent<GoogleIABAnswer>().answer = answer;
	}
}

internal class GoogleIABAnswer : MonoBehaviour
{
	public Action answer;

	void Update()
	{
		Destroy(gameObject);
		answer();
	}
}
