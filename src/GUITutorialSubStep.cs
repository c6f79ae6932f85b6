/*
 * Timed tutorial hint. Show fades it in over animationSpeed. After displayTime plus that fade, it
 * hides itself and raises nextStep. Hide fades it out and deactivates the object once the fade
 * ends.
 */
using UnityEngine;
using System.Collections;

public delegate void GUITutorialSubStepEvent ();

public class GUITutorialSubStep : UIPanelAlpha {
	
	public event GUITutorialSubStepEvent nextStep;
	
	public float animationSpeed = 0.5f;
	public float displayTime = 3;
	
	private bool _visible = false;
	
	public virtual void Show () 
	{
		if (_visible)
		{
			return;
		}
		
		NGUITools.SetActive(this.gameObject, true);
		_visible = true;
		
		StopAllCoroutines();
		
		this.alpha = 0;
		TweenAlpha.Begin(this.gameObject, animationSpeed, 1);
		// With the defaults, the hint starts hiding 3 + 0.5 = 3.5 s after Show and becomes
		// inactive 0.5 s after that.
		StartCoroutine(HideWithDelay(displayTime + animationSpeed));
	}
	
	public void Hide () 
	{
		if (!_visible) 
		{
			return;
		}
		
		StopAllCoroutines();
		
		TweenAlpha.Begin(this.gameObject, animationSpeed, 0);
		_visible = false;
		StartCoroutine(HideCompletelyWithDelay(animationSpeed));
	}
	
	public void HideCompletely () 
	{
		NGUITools.SetActive(this.gameObject, false);
		_visible = false;
	}
	
	IEnumerator HideWithDelay (float delay) 
	{
		yield return new WaitForSeconds(delay);
		Hide();
		
		if (nextStep != null) 
		{
			nextStep();
		}
	}
	
	IEnumerator HideCompletelyWithDelay (float delay) 
	{
		yield return new WaitForSeconds(delay);
		HideCompletely();
	}
}
