using UnityEngine;
using System.Collections;

/// <summary>
/// A part of a game screen panel. It scales in from nothing to the scale it has in the scene and
/// back out again; it is active while shown and deactivated once hidden.
/// </summary>
public class GUIGameScreenPanelElement : MonoBehaviour
{
	public event ScreenPanelElementHideStart HideStart;

	// the durations of the show and hide animations in seconds
	public float showDuration = 0.5f;
	public float hideDuration = 0.5f;

	public iTween.EaseType showEasing = iTween.EaseType.easeOutBack;
	public iTween.EaseType hideEasing = iTween.EaseType.easeOutExpo;

	// the scale the element has in the scene, taken before the element first changes it
	private Vector3 shownScale;
	private bool shownScaleTaken = false;

	// every show, hide and reset raises it, so the deactivation of an earlier hide is dropped
	private int displayVersion = 0;

	public virtual float Show()
	{
		TakeShownScale();
		displayVersion++;
		iTween.Stop(gameObject);
		gameObject.SetActive(true);

		if (showDuration <= 0)
		{
			transform.localScale = shownScale;
			return 0;
		}

		transform.localScale = Vector3.zero;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", shownScale, iTweenParameters.islocal, true, iTweenParameters.time, showDuration, iTweenParameters.easetype, showEasing));
		return showDuration;
	}

	public virtual float Hide(bool instantly = false)
	{
		TakeShownScale();
		if (HideStart != null)
		{
			HideStart();
		}

		// an inactive element is hidden already
		if (instantly || hideDuration <= 0 || !gameObject.activeInHierarchy)
		{
			ResetDisplayState();
			return 0;
		}

		int version = ++displayVersion;
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, iTweenParameters.islocal, true, iTweenParameters.time, hideDuration, iTweenParameters.easetype, hideEasing));
		StartCoroutine(DeactivateWhenHidden(hideDuration, version));
		return hideDuration;
	}

	/// <summary>
	/// Hidden state at once: no animation, the scene's scale, inactive.
	/// </summary>
	public void ResetDisplayState()
	{
		TakeShownScale();
		displayVersion++;
		iTween.Stop(gameObject);
		transform.localScale = shownScale;
		gameObject.SetActive(false);
	}

	public void EnableButton()
	{
		SetButtonEnabled(true);
	}

	public void DisableButton()
	{
		SetButtonEnabled(false);
	}

	void SetButtonEnabled(bool state)
	{
		UIButton button = GetComponent<UIButton>();
		if (button != null)
		{
			button.isEnabled = state;
		}
	}

	void TakeShownScale()
	{
		if (!shownScaleTaken)
		{
			shownScale = transform.localScale;
			shownScaleTaken = true;
		}
	}

	IEnumerator DeactivateWhenHidden(float delay, int version)
	{
		yield return new WaitForSeconds(delay);
		if (version == displayVersion)
		{
			ResetDisplayState();
		}
	}
}
