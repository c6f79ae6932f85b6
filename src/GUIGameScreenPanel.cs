using UnityEngine;

/// <summary>
/// Raised once a game screen panel is hidden.
/// </summary>
public delegate void GUIGameScreenPanelEventHidden();

public class GUIGameScreenPanel : MonoBehaviour
{
	public event GUIGameScreenPanelEventHidden hidden;

	public void Show()
	{
	}

	public virtual void Hide(bool instantly = false, float additionalDelay = 0)
	{
	}

	protected virtual void FillElementsList()
	{
	}

	protected void AddElementToList(GUIGameScreenPanelElement element)
	{
	}
}
