/*
 * Marks one entry of a button row as selected by showing its hover object, and maps a clicked
 * button back to its position in buttons.
 */
using UnityEngine;

public class GUIGameModeSwitch : GUIGameScreenPanelElement {

	public GameObject[] buttons;
	public GameObject[] hovers;

	public void SelectItemWithIndex(int index) {
		ResetSelection();

		// An out-of-range index returns here, after every hover has already been hidden.
		if (index > hovers.Length - 1 || index < 0) {
			return;
		}

		hovers[index].SetActive(true);
	}

	public int GetButtonIndex(GameObject button) {
		for (int i = 0; i < buttons.Length; i++) {
			if (button == buttons[i]) {
				return i;
			}
		}
		return -1;
	}

	private void ResetSelection() {
		foreach (GameObject item in hovers) {
			item.SetActive(false);
		}
	}
}
