using UnityEngine;
using System;

/// <summary>
/// Pass the new on or off state.
/// </summary>
public delegate void BPAMMusicStateUpdate(bool state);
public delegate void BPAMSoundStateUpdate(bool state);

public enum AnalyticsEventParameterType
{
	Number,
	String
};
