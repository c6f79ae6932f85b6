using UnityEngine;

/// <summary>
/// Kept across scenes; the back key opens the game quit popup on the current scene's UI root.
/// </summary>
public class AndroidBackButtonSupport : MonoBehaviour
{
	public const string gameQuitPopupPath = "Popups/GameQuitPopup";

	private UIRoot ngui;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameQuitPopup popupPrefab = Resources.Load(gameQuitPopupPath, typeof(GameQuitPopup)) as GameQuitPopup;
			GlobalPopupManager.Instance.ShowPopup(popupPrefab, ngui);
		}
	}

	public void SetNguiReference(UIRoot ngui)
	{
		this.ngui = ngui;
	}
}
