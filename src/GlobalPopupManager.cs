/*
 * Tracks the most recently shown popup. ShowPopup creates a copy of a prefab under the first
 * UIAnchor in the NGUI root, localizes it, stores it and subscribes to its popupHidden event. When
 * that event fires, the handler unsubscribes and clears the stored popup, so a popup with the same
 * ID can be shown again.
 */
using System;
using UnityEngine;

public class GlobalPopupManager
{
	private GlobalPopup currentPopup;

	private static GlobalPopupManager instance;

	public static GlobalPopupManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GlobalPopupManager();
			}
			return instance;
		}
	}

	public GlobalPopup ShowPopup(GlobalPopup popupPrefab, UIRoot ngui)
	{
		if (popupPrefab == null || ngui == null)
		{
			Debug.LogError("Global popup prefab or NGUI is set to null");
			return null;
		}
		// A popup is refused only when its ID matches the stored one; a different ID is shown and
		// replaces it.
		if (currentPopup != null && currentPopup.GetID() == popupPrefab.GetID())
		{
			Debug.Log("There is already popup currently displayed!");
			return null;
		}
		GlobalPopup globalPopup = UnityEngine.Object.Instantiate(popupPrefab) as GlobalPopup;
		UIAnchor anchor = ngui.GetComponentInChildren<UIAnchor>();
		if (anchor != null && globalPopup != null)
		{
			globalPopup.transform.parent = anchor.transform;
			globalPopup.transform.localScale = Vector3.one;
			globalPopup.transform.localPosition = new Vector3(0f, 0f, -20f);
		}
		// This runs even when no anchor was found, leaving the popup without a parent.
		LocalizationManager.Instance.LocalizeGameObject(globalPopup.gameObject);
		currentPopup = globalPopup;
		currentPopup.popupHidden += PopupHiddenHandler;
		return globalPopup;
	}

	public void HideCurrentPopup()
	{
		if (currentPopup != null)
		{
			currentPopup.Hide();
		}
	}

	private void PopupHiddenHandler(GlobalPopup popup)
	{
		popup.popupHidden -= PopupHiddenHandler;
		// A popup that was replaced still unsubscribes here, but the newer popup stays stored.
		if (popup == currentPopup)
		{
			currentPopup = null;
		}
	}
}
