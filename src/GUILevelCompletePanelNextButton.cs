/*
 * Next-level button that takes all its behaviour from the panel-element button base.
 */
using UnityEngine;

public class GUILevelCompletePanelNextButton : GUIGameScreenPanelElementButton {
}
