using UnityEngine;

/// <summary>
/// Step events pass the step; sub-step events carry no data.
/// </summary>
public delegate void GUITutorialStepEvent(GUITutorialStep step);
public delegate void GUITutorialSubStepEvent();
