using UnityEngine;

/// <summary>
/// Passes the tutorial step number.
/// </summary>
public delegate void GUITutorialContainerEventStepStatus(int step);
