/*
 * Holds a language ID for a language-choice button and shows its title by giving the key to the
 * label's BPLocalize component.
 */
using UnityEngine;

public class GUILanguageButton : MonoBehaviour {

	public UILabel label;

	private int languageID;


	public void SetLanguageInfo(int newLanguageID, string title) {
		if (label != null) {
			BPLocalize loc = label.GetComponent<BPLocalize>();
			if (loc != null) {
				loc.wordKey = title;
				loc.Localize(LocalizationManager.Instance);
			}
		}

		languageID = newLanguageID;
	}

	public int GetLanguageID() {
		return languageID;
	}

}
