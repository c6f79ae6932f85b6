/*
 * Delegates for black-screen shown and hidden events and for the start of a panel element's hide.
 */
using UnityEngine;

public delegate void GUIBlackScreenEventShown(GUIBlackScreen blackScreen);
public delegate void GUIBlackScreenEventHidden(GUIBlackScreen blackScreen);

public delegate void ScreenPanelElementHideStart();
