using UnityEngine;

/// <summary>
/// Raised once a game screen panel is hidden.
/// </summary>
public delegate void GUIGameScreenPanelEventHidden();
