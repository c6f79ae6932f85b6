using UnityEngine;
using System.Collections;

/// <summary>
/// Full-screen fade overlay; Show and Hide return how long the fade takes so callers can time other
/// animations.
/// </summary>
public class GUIBlackScreen : MonoBehaviour
{
	public UITexture background = null;

	public float animationDuration = 0.5f;

	
	// Public events
	public event GUIBlackScreenEventShown eventShown;
	public event GUIBlackScreenEventHidden eventHidden;



	// Methods to show and hide panel
	public float Show()
	{
		float delay = 0;
		if(background != null)
		{
			// Animate background with TweenAlpha
			delay = animationDuration;
			background.alpha = 0;
			// With zero duration no tween runs: the overlay shows at once and the event fires after a
			// zero wait.
			if(delay > 0) TweenAlpha.Begin(background.gameObject, delay, 1f);
			else background.alpha = 1;
		}

		// Send show event with delay
		StartCoroutine(SendShowEventWithDelay(delay));

		// Return delay for external animating code
		return delay;
	}

	public float Hide()
	{
		float delay = 0;

		if(background != null)
		{
			// Animate background with TweenAlpha
			delay = animationDuration;
			// With zero duration the overlay clears at once.
			if(delay > 0)
			{
				background.alpha = 1;
				TweenAlpha.Begin(background.gameObject, delay, 0f);
			}
			else background.alpha = 0;
		}

		// Send hide event with delay
		StartCoroutine(SendHideEventWithDelay(delay));

		// Return delay for external animating code
		return delay;
	}
	
	IEnumerator SendShowEventWithDelay(float delay)
	{
		// Event fires only after the fade time, once the overlay is fully opaque or clear.
		yield return new WaitForSeconds(delay);
		
		// Handle show delegate
		if(eventShown != null)
		{
			eventShown(this);
		}
	}

	IEnumerator SendHideEventWithDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Send event through custom event listener
		if(eventHidden != null)
		{
			eventHidden(this);
		}
	}
}
