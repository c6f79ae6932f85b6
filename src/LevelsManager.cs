using UnityEngine;

/// <summary>
/// Step numbers are unsigned here, signed in GUI events.
/// </summary>
public delegate void LevelsManagerEventShowTutorialStep(uint step);
