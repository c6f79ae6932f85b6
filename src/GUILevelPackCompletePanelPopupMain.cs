/*
 * Writes a pack's total score into its label through a localized template.
 */
using UnityEngine;

public class GUILevelPackCompletePanelPopupMain : GUIGameScreenPanelElement {
	
	public UILabel scoreLabel;
	
	public string scoreLabelTextForLocalization = "LABEL_PACK_TOTAL_SCORE";

	public void SetScore (int score) 
	{
		if (scoreLabel != null) 
		{
			string scoreString = string.Format("{0:n0}", score);
			// The localized text is used as a format string whose {0} receives the grouped score,
			// for example 12,345.
			scoreLabel.text = string.Format(LocalizationManager.Instance.Get(scoreLabelTextForLocalization, LocalizationPages.GameScreen), scoreString);
		}
	}
}
