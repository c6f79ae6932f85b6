/*
 * Builds the language selection screen: on Start it checks its required references, loads the card
 * texture, creates one button per language laid out in columns of a set number of rows, and
 * localizes the UI. Each button sends its click by name to LanguageButtonClick, which logs the
 * choice by language code, stores the new language for the player and in the localization manager,
 * and returns to the previous scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GUILanguageButtonsPositioningSettings {
	public Vector2 startPoint;
	/// <summary>
	/// Buttons per column before the layout wraps to the next column.
	/// </summary>
	public int rows = 4;
	public Vector2 shift;
	public Vector2 offset;
}

public class LanguageSceneGUI : SceneEngine {

	public GameObject buttonsContainer;

	public GUILanguageButton languageButtonPrefab;

	public GUILanguageButtonsPositioningSettings buttonsPositioning;

	public UITexture card;

	public string cardImageFilename;
	public GUIImagesPaths cardImagePath;

	private static Dictionary<string, int> dp;

	void Start() {
		// A missing container or prefab logs an error and stops setup, so no buttons are created.
		if (CheckForErrors()) {
			return;
		}
		
		if (card != null) {
			card.mainTexture = ResourcesImagesLoader.GetTextureForImage(cardImageFilename, cardImagePath);
		}
		
		CreateLanguageButtons();
		LocalizationManager.Instance.LocalizeNGUI();
		
		AnalyticsManager.Instance.Log.Language.LogOpenScreenEvent();
	}

	private bool CheckForErrors() {
		if (buttonsContainer == null) {
			Debug.LogError("Buttons container not set");
			return true;
		}
		
		if (languageButtonPrefab == null) {
			Debug.LogError("Language button not set");
			return true;
		}
		
		return false;
	}
	
	private void CreateLanguageButtons() {
		List<LanguageData> languages = GameDataManager.Instance.GetAllLanguages(true);
		GUILanguageButton button;
		UIButtonMessage message;
		
		int rowIndex = 0;
		int columnIndex = 0;
		
		foreach (LanguageData item in languages) {
			button = Instantiate(languageButtonPrefab) as GUILanguageButton;
			button.transform.parent = buttonsContainer.transform;
			button.transform.localScale = Vector3.one;
			// rowIndex counts within a column and moves along y, and columnIndex counts columns and
			// moves along x. With rows 4, the fifth button starts a second column at startPoint +
			// offset + shift.x.
			button.transform.localPosition = new Vector3(
				buttonsPositioning.startPoint.x + buttonsPositioning.offset.x + buttonsPositioning.shift.x * columnIndex,
			    buttonsPositioning.startPoint.y + buttonsPositioning.offset.y + buttonsPositioning.shift.y * rowIndex,
				0);

			button.SetLanguageInfo(item.GetID(), item.GetLocalisedTitle());
			
			message = button.gameObject.AddComponent<UIButtonMessage>();
			message.target = gameObject;
			// UIButtonMessage calls this method on the scene object by name and passes the clicked
			// button, so renaming LanguageButtonClick breaks the link.
			message.functionName = "LanguageButtonClick";
			
			rowIndex++;

			// With rows 4, buttons 0 to 3 fill column 0, and button 4 resets rowIndex to 0 in
			// column 1.
			if (rowIndex >= buttonsPositioning.rows) {
				columnIndex++;
				rowIndex = 0;
			}
		}
	}

	public void BackButtonClick(GameObject button) {
		AnalyticsManager.Instance.Log.Language.LogBackButtonClick();
		ScenesManager.Instance.ShowPreviousScene();
	}

	public void LanguageButtonClick(GameObject button) {
		GUILanguageButton languageButton = button.GetComponent<GUILanguageButton>();
		if (languageButton != null) {
			LanguageData language = GameDataManager.Instance.GetLanguageWithID(languageButton.GetLanguageID());
			if(language!=null){
				// Codes other than these seven are not logged but are still applied below.
				switch(language.GetCode()){
				case "en":
					AnalyticsManager.Instance.Log.Language.LogEnglishButtonClick();
					break;
				case "de":
					AnalyticsManager.Instance.Log.Language.LogGermanButtonClick();
					break;
				case "fr":
					AnalyticsManager.Instance.Log.Language.LogFrenchButtonClick();
					break;
				case "it":
					AnalyticsManager.Instance.Log.Language.LogItalianButtonClick();
					break;
				case "es":
					AnalyticsManager.Instance.Log.Language.LogSpanishButtonClick();
					break;
				case "pt":
					AnalyticsManager.Instance.Log.Language.LogPortugalButtonClick();
					break;
				case "ru":
					AnalyticsManager.Instance.Log.Language.LogRussianButtonClick();
					break;
				default:
					break;
				}
				PlayerDataManager.Instance.ChangeLanguage(languageButton.GetLanguageID());
				LocalizationManager.Instance.ChangeLanguage(language.GetCode());
			}

			// Returns to the previous scene even when the ID has no matching language, leaving the
			// language unchanged.
			ScenesManager.Instance.ShowPreviousScene();
		}
	}

}
