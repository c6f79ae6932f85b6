/*
 * Level-select button element that adds nothing to its panel-element base.
 */
using UnityEngine;

public class GUILevelCompletePanelLevelSelectButton : GUIGameScreenPanelElement {
	
}
