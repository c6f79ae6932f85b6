using UnityEngine;

/// <summary>
/// A previous / next page arrow: shown while there is a page that way.
/// </summary>
public class GUIPageNavigationButton : MonoBehaviour
{
	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
