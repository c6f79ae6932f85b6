/*
 * One tutorial screen that fades in and out. Show activates the object, fades it in, raises
 * stepDisplayed and, after 1 s, restarts every hoMove in its children. Hide fades it out, then
 * after 1 s deactivates it and raises stepHidden. The _visible flag turns repeated calls into
 * no-ops. Stopping coroutines ensures that a pending deactivation cannot hit a step that was shown
 * again.
 */
using UnityEngine;
using System.Collections;

public delegate void GUITutorialStepEvent (GUITutorialStep step);

public class GUITutorialStep : MonoBehaviour {
	
	public event GUITutorialStepEvent stepDisplayed;
	public event GUITutorialStepEvent stepHidden;
	
	private bool _visible = false;
	
	public virtual void Show () 
	{
		if (_visible)
		{
			return;
		}
		
		StopAllCoroutines();

		NGUITools.SetActive(this.gameObject, true);
		_visible = true;
		
		UIPanelAlpha panelAlpha = this.GetComponent<UIPanelAlpha>();
		if (panelAlpha != null) 
		{
			panelAlpha.alpha = 0;
			TweenAlpha.Begin(this.gameObject, 1, 1);
		}
		
		if (stepDisplayed != null) 
		{
			stepDisplayed(this);
		}
		
		StartCoroutine(StartAnimationsWithDelay(1));
	}
	
	public virtual void Hide () 
	{
		if (!_visible) 
		{
			return;
		}

		StopAllCoroutines();

		UIPanelAlpha panelAlpha = this.GetComponent<UIPanelAlpha>();
		if (panelAlpha != null) 
		{
			TweenAlpha.Begin(this.gameObject, 1, 0);
		}
		
		_visible = false;
		StartCoroutine(HideCompletelyWithDelay(1));
	}
	
	public void HideCompletely () 
	{		
		NGUITools.SetActive(this.gameObject, false);
		_visible = false;
		
		if (stepHidden != null) 
		{
			stepHidden(this);
		}
	}
	
	IEnumerator StartAnimationsWithDelay (float delay) 
	{
		yield return new WaitForSeconds(delay);
		
		// reset movement so that all transitions play correctly
		hoMove[] animations = this.GetComponentsInChildren<hoMove>();
		foreach (var animation in animations) 
		{
			// Reset is called only when a tween exists, so animations that already ran start over
			// from the beginning.
			if (animation.tween != null) 
			{
				animation.Reset();
			}
			animation.StartMove();
		}
	}
	
	IEnumerator HideCompletelyWithDelay (float delay) 
	{
		yield return new WaitForSeconds(delay);
		HideCompletely();
	}
}
