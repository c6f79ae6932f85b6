/*
 * Serializable choice of ad provider, with Generic and None as non-provider options.
 */
using System;

[Serializable]
public enum AdsAPI
{
	PlayHaven,
	ChartBoost,
	Generic,
	None
};
