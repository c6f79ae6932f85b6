/*
 * Marks a page indicator as current or not by fading its alpha over 0.2 seconds, to 1 for current
 * and 0.4 otherwise.
 */
using UnityEngine;

public class GUILevelPackPageButton : MonoBehaviour
{
	public int pageIndex;

	public void MarkAsCurrent()
	{
		TweenAlpha.Begin(gameObject, 0.2f, 1f);
	}

	public void MarkAsNotCurrent()
	{
		TweenAlpha.Begin(gameObject, 0.2f, 0.4f);
	}
}
