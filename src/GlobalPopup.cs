/*
 * Base for modal popups. Start makes the panel transparent and shows it, which pauses the game by
 * setting timeScale to 0 and fades it in. Hide restores timeScale and fades out. One second later,
 * it raises popupHidden and destroys the object.
 */
using UnityEngine;
using System.Collections;

public delegate void GlobalPopupEvent (GlobalPopup popup);

public class GlobalPopup : MonoBehaviour {
	
	public event GlobalPopupEvent popupDisplayed;
	public event GlobalPopupEvent popupHidden;
	
	void Start ()
	{
		UIPanelAlpha panel = GetComponent<UIPanelAlpha>();
		if (panel != null) 
		{
			panel.alpha = 0;
		}
		Show();
	}
	
	public virtual GlobalPopupsIDs GetID ()
	{
		return GlobalPopupsIDs.Generic;
	}
	
	public virtual void Show () 
	{
		Time.timeScale = 0;
		TweenAlpha.Begin(gameObject, 0.3f, 1);
		
		if (popupDisplayed != null) 
		{
			popupDisplayed(this);
		}
	}
	
	public virtual void Hide () 
	{
		Time.timeScale = 1;
		TweenAlpha.Begin(gameObject, 0.3f, 0);
		StartCoroutine(HideCompletelyWithDelay(1));
	}
	
	IEnumerator HideCompletelyWithDelay (float delayInSeconds) 
	{
		// WaitForSeconds uses scaled time, and Hide has already set that back to 1, so the wait
		// completes.
		yield return new WaitForSeconds(delayInSeconds);
		HideCompletely();
	}
	
	protected virtual void HideCompletely ()
	{
		if (popupHidden != null) 
		{
			popupHidden(this);
		}
		
		Destroy(gameObject);
	}
}
