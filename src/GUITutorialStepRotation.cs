/*
 * Tutorial step that fades label1 in over 0.5 s when shown and fades it out 3.6 s later.
 */
using UnityEngine;
using System.Collections;

public class GUITutorialStepRotation : GUITutorialStep {
	public UIPanelAlpha label1;
	
	public override void Show () 
	{
		base.Show();

		TweenAlpha.Begin(label1.gameObject, 0.5f, 1);

		StartCoroutine(HideHintWithDelay(label1, 3.6f));
	}
	
	IEnumerator HideHintWithDelay (UIPanelAlpha panel, float delay) 
	{
		yield return new WaitForSeconds(delay);
		
		TweenAlpha.Begin(panel.gameObject, 0.5f, 0);
	}
}
