/*
 * Serializable choice of analytics back end: Flurry or a generic one.
 */
using System;

[Serializable]
public enum AnalyticsAPI
{
	Flurry,
	Generic
};
