/*
 * Localizes the loading scene's NGUI labels once the scene starts.
 */
using UnityEngine;

public class LoadingSceneGUI : MonoBehaviour
{
	void Start()
	{
		LocalizationManager.Instance.LocalizeNGUI();
	}
}
