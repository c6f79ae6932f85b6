/*
 * Shows the level-complete screen. Show passes the completion time and improvement flag to the
 * main popup and the level key to the name popup, then runs the base panel show and localizes the
 * whole object. FillElementsList registers only the child elements that are assigned. While the
 * panel is enabled, it listens for the main popup starting to hide.
 */
using UnityEngine;

public class GUILevelCompletePanel : GUIGameScreenPanel {
	
	public GUILevelCompletePanelPopupMain mainPopup = null;
	public GUILevelCompletePanelPopupLevelName levelNamePopup = null;
	public GUILevelCompletePanelNextButton nextLevelButton = null;
	public GUILevelCompletePanelLevelSelectButton levelSelectButton = null;
	
	void OnEnable() 
	{
		if (mainPopup != null) 
		{
			mainPopup.HideStart += MainPopupHideStart;
		}
	}
	
	void OnDisable() 
	{
		if (mainPopup != null) 
		{
			mainPopup.HideStart -= MainPopupHideStart;
		}
	}
	
	/// <summary>
	/// The setters must run before Show(). The main popup's Show reads the improvement flag, and
	/// its count-up uses the scores set here. Neither popup is null-checked in this method.
	/// </summary>
	public void Show (string levelImageFilename, float levelCompletionTime, bool resultImproved = false) 
	{
		mainPopup.SetLevelCompletionTime(levelCompletionTime, resultImproved);
		levelNamePopup.SetLevelName(levelImageFilename);
		Show ();
		LocalizationManager.Instance.LocalizeGameObject(this.gameObject);
	}
	
	protected override void FillElementsList()
	{
		base.FillElementsList();
		
		if (mainPopup != null) AddElementToList(mainPopup);
		if (levelNamePopup != null) AddElementToList(levelNamePopup);
		if (nextLevelButton != null) AddElementToList(nextLevelButton);
		if (levelSelectButton != null) AddElementToList(levelSelectButton);
	}
	
	void MainPopupHideStart() 
	{
		// Only on macOS and Windows standalone players does the name popup hide together with the
		// main popup.
		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer) 
		{
			levelNamePopup.Hide(false);
		}
	}
}
