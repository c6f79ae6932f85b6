using UnityEngine;
using System.Collections;

/// <summary>
/// The stamp zooms down from startScaleMultiplier times finalScale to finalScale while fading in.
/// </summary>
public class GUILevelCompletePanelResultImprovedStamp : GUIGameScreenPanelElement {
	// the final scale the widget should have
	public Vector3 finalScale;
	
	// the start scale is always multiplied by the startScaleMultiplier
	private Vector3 startScale;
	public float startScaleMultiplier = 10;
	
	// the duration of the scaling animation in seconds
	public float showAnimationSpeed = 1;
	public float hideAnimationSpeed = 1;
	
	// the scaling animation type
	public iTween.EaseType showEasing = iTween.EaseType.easeOutExpo;
	public iTween.EaseType hideEasing = iTween.EaseType.easeOutExpo;
	
	public bool hideAutomatically = true;
	public float displayDuration = 2;
	
	// the pending automatic hide of the last Show
	private Coroutine hideCoroutine;
	
	public void Start() 
	{
		// For example, finalScale (1,1,1) and multiplier 10 start at (10,10,10). This runs once,
		// so later changes to finalScale or the multiplier do not move the start scale.
		startScale = finalScale * startScaleMultiplier;
		gameObject.transform.localScale = startScale;
		
		UITexture texture = GetTexture();
		if (texture != null)
		{
			texture.alpha = 0;
		}
	}
	
	public float Show(float delay)
	{
		// The object is activated at once so the delay coroutine can run. The return value is the
		// time until the show ends, e.g. 0.5 delay + 1 speed = 1.5 s.
		gameObject.SetActive(true);
		StartCoroutine(CallShowMethodWithDelay(delay));
		
		return showAnimationSpeed + delay;
	}
	
	public override float Show()
	{	
		gameObject.SetActive(true);
		
		float duration = showAnimationSpeed;
		
		// Any running hide tween is stopped and the scale is reset, so every show zooms in from
		// startScale.
		iTween.Stop(gameObject);
		gameObject.transform.localScale = startScale;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", finalScale, iTweenParameters.islocal, true, iTweenParameters.time, duration, iTweenParameters.easetype, showEasing));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, iTweenParameters.onupdate, "UpdateAlpha", iTweenParameters.time, duration, iTweenParameters.easetype, showEasing));
		
		if (hideAutomatically)
		{
			// With defaults it starts hiding 1 + 2 = 3 s after Show; an earlier Show's hide is dropped.
			if (hideCoroutine != null)
			{
				StopCoroutine(hideCoroutine);
			}
			hideCoroutine = StartCoroutine(HideWithDelay(duration + displayDuration));
		}
		
		return duration;
	}
	
	public override float Hide(bool instantly = false) 
	{
		float duration = 0;
		
		UITexture texture = GetTexture();
		
		// An animated hide ends in HideCompletely, i.e. Hide(true). That restores the start scale,
		// zero alpha and inactivity, so the next Show starts from a known state.
		iTween.Stop(gameObject);
		if (instantly)
		{
			duration = 0;
			gameObject.transform.localScale = startScale;
			if (texture != null)
			{
				texture.alpha = 0;
			}
			gameObject.SetActive(false);
		}
		else
		{
			duration = hideAnimationSpeed;
			iTween.ScaleTo(gameObject, iTween.Hash("scale", startScale, iTweenParameters.islocal, true, iTweenParameters.time, duration, iTweenParameters.easetype, hideEasing));
			iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, iTweenParameters.onupdate, "UpdateAlpha", iTweenParameters.time, duration, iTweenParameters.easetype, hideEasing, iTweenParameters.oncomplete, "HideCompletely"));
		}
		
		return duration;
	}
	
	void HideCompletely()
	{
		Hide(true);
	}
	
	// this method is needed for 'iTween' and it is not called in the code
	// it is left private therefore
	void UpdateAlpha (float newValue) 
	{
		UITexture texture = GetTexture();
		
		if (texture != null) 
		{
			texture.alpha = newValue;
		}
	}
	
	IEnumerator CallShowMethodWithDelay (float delay) 
	{
		yield return new WaitForSeconds(delay);
		Show();
	}
	
	IEnumerator HideWithDelay (float delay) 
	{
		yield return new WaitForSeconds(delay);
		Hide(false);
	}
	
	UITexture GetTexture () 
	{
		return GetComponent<UITexture>();
	}
}
