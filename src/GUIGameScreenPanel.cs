using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Raised once a game screen panel is hidden.
/// </summary>
public delegate void GUIGameScreenPanelEventHidden();

/// <summary>
/// A panel made of elements that show and hide together. It is deactivated once its elements are
/// hidden, and then raises hidden.
/// </summary>
public class GUIGameScreenPanel : MonoBehaviour
{
	public event GUIGameScreenPanelEventHidden hidden;

	private List<GUIGameScreenPanelElement> elements = new List<GUIGameScreenPanelElement>();

	public void Show()
	{
		// a hide still under way does not finish
		StopAllCoroutines();
		gameObject.SetActive(true);
		FillElementsList();

		foreach (GUIGameScreenPanelElement element in elements)
		{
			element.Show();
		}
	}

	public virtual void Hide(bool instantly = false, float additionalDelay = 0)
	{
		FillElementsList();

		float duration = 0;
		foreach (GUIGameScreenPanelElement element in elements)
		{
			duration = Mathf.Max(duration, element.Hide(instantly));
		}
		duration += additionalDelay;

		StopAllCoroutines();
		// an inactive panel cannot run a coroutine
		if (duration > 0 && gameObject.activeInHierarchy)
		{
			StartCoroutine(FinishHidingWithDelay(duration));
		}
		else
		{
			FinishHiding();
		}
	}

	protected virtual void FillElementsList()
	{
	}

	protected void AddElementToList(GUIGameScreenPanelElement element)
	{
		if (!elements.Contains(element))
		{
			elements.Add(element);
		}
	}

	IEnumerator FinishHidingWithDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		FinishHiding();
	}

	void FinishHiding()
	{
		// an element whose hide ends in this same frame may not have deactivated itself yet
		foreach (GUIGameScreenPanelElement element in elements)
		{
			if (element.gameObject.activeSelf)
			{
				element.ResetDisplayState();
			}
		}

		gameObject.SetActive(false);

		if (hidden != null)
		{
			hidden();
		}
	}
}
