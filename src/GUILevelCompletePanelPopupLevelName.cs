/*
 * Level-name popup. SetLevelName widens the background and gives the key to the label's localizer.
 */
using UnityEngine;

public class GUILevelCompletePanelPopupLevelName : GUIGameScreenPanelElement {
	
	public UILabel levelNameLabel = null;
	
	public UISprite background = null;
	
	private string levelName = null;
	
	public void SetLevelName (string newLevelName) 
	{
		if (background != null) 
		{
			Vector3 bgrndScale = background.transform.localScale;
			// The width is always forced to 300, whatever the name's length.
			bgrndScale.x = 300;
			background.transform.localScale = bgrndScale;
		}
		
		if (levelNameLabel != null) 
		{
			BPLocalize bplocalize = levelNameLabel.GetComponent<BPLocalize>();
			if (bplocalize != null) 
			{
				bplocalize.wordKey = newLevelName;
				bplocalize.Localize(LocalizationManager.Instance);
			}
		}
	}
}
