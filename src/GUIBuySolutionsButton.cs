/*
 * Hides this button's object at start when the build disables solutions.
 */
using UnityEngine;

public class GUIBuySolutionsButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if(!BuildSettings.Instance.AreSolutionsEnabled())
		{
			NGUITools.SetActive(gameObject, false);
		}
	}
}
