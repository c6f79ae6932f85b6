/*
 * Level-pack-complete screen. Show runs the base show first, then writes the total score into the
 * main popup and localizes the panel. FillElementsList registers only the elements that are
 * assigned.
 */
using UnityEngine;

public class GUILevelPackCompletePanel : GUIGameScreenPanel {
	
	public GUILevelPackCompletePanelPopupMain mainPopup = null;
	
	public GUILevelPackCompletePanelLevelSelectButton levelSelectButton = null;
	public GUILevelPackCompletePanelContinueButton continueButton = null;
	
	public void Show (int totalScore) 
	{
		Show ();

		mainPopup.SetScore(totalScore);
		
		LocalizationManager.Instance.LocalizeGameObject(this.gameObject);
	}
	
	protected override void FillElementsList()
	{
		base.FillElementsList();
		
		if (mainPopup != null) AddElementToList(mainPopup);
		if (levelSelectButton != null) AddElementToList(levelSelectButton);
		if (continueButton != null) AddElementToList(continueButton);
	}
}
