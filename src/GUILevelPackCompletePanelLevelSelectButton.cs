/*
 * Pack-screen level-select button that reuses the level-complete screen's button type unchanged.
 */
using UnityEngine;

public class GUILevelPackCompletePanelLevelSelectButton : GUILevelCompletePanelLevelSelectButton {
}
