using UnityEngine;

/// <summary>
/// Raised as a panel element begins hiding.
/// </summary>
public delegate void ScreenPanelElementHideStart();
