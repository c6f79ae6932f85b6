using UnityEngine;

public class IAPManager
{
	private static IAPManager instance;

	public event IAPEventProcessingStarted processingStarted;
	public event IAPEventProcessingFinished processingFinished;
	public event IAPEventPurchaseResult purchaseResult;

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

	public void SetAPI(IAPsAPIType apiType) { }
	public void Purchase(IAPs item) { }
}
