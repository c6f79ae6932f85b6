using UnityEngine;

public class GUIGameScreenPanelElement : MonoBehaviour
{
	public event ScreenPanelElementHideStart HideStart;

	public virtual float Show()
	{
		return 0;
	}

	public virtual float Hide(bool instantly = false)
	{
		return 0;
	}

	public void ResetDisplayState()
	{
	}

	public void EnableButton()
	{
	}

	public void DisableButton()
	{
	}
}
