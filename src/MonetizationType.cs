/*
 * Serializable business model of the app: paid up front or free to play.
 */
using System;
using UnityEngine;

[Serializable]
public enum MonetizationType 
{
	PaidApp,
	FreeToPlay
}
