/*
 * Purchase back-end choices, the outcome of a purchase, and delegates for processing start,
 * processing end and the result for each item.
 */
using System;

[Serializable]
public enum IAPsAPIType
{
	AmazongIAPs,
	Generic,
	AppleStoreKitMac,
	GooglePlayIAPs
};

public enum IAPResult
{
	Success,
	Failed,
	Disabled
}

public delegate void IAPEventProcessingStarted();
public delegate void IAPEventProcessingFinished();
public delegate void IAPEventPurchaseResult(IAPs item, IAPResult result); 
