using UnityEngine;

public class GUIPageNavigationButton : MonoBehaviour
{
	public void Show()
	{
	}

	public void Hide()
	{
	}
}
