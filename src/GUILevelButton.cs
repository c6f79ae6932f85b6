/*
 * Drives one level button on the selection screen. InitializeWithValues fills it once from saved
 * progress: a locked button is disabled and shows only a lock, while an unlocked one gets
 * completion, hint and pause icons, a formatted score and time, and lit stars. SwitchStatsTo then
 * shows one of score, time or stars, and only for completed, unlocked buttons. HideStats turns the
 * stats area off for good, so later switches do nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class GUILevelButtonCompletionIcon {
	public int gameModeId;
	public UISprite icon;
}

[Serializable]
public class GUILevelButtonStarsDisplay {
	public UISprite starIconEnabled;
	public UISprite starIconDisabled;
}

public class GUILevelButton : MonoBehaviour {

	public GUILevelButtonCompletionIcon[] completionIcons;
	
	public UISprite iconPause;
	public UILabel labelScore;
	public UILabel labelTime;
	public UILabel labelLevelNumber;
	public UISprite lockIcon;
	public UISprite hintIcon;

	public GameObject starsContainer;
	public GUILevelButtonStarsDisplay[] stars;

	
	private int levelIndex;
	
	private bool isLocked = false;
	private bool isCompleted = false;
	
	/// <summary>
	/// Set by HideStats; once true, SwitchStatsTo returns at once and every stats element stays
	/// hidden.
	/// </summary>
	private bool statsHidded = false;
	
	public void InitializeWithValues(
		int levelNumber, int newLevelIndex, bool locked, bool completed, int completedModeID = 0, bool hintUsed = false,
		int score = 0, int playtime = 0, int numberOfStars = 0, bool paused = false) {
		labelLevelNumber.text = string.Format("{0}", levelNumber);
		levelIndex = newLevelIndex;

		// Locked buttons return early, so isCompleted stays false and no icons, labels or stars
		// are filled in.
		if (locked) {
			UIButton button = gameObject.GetComponent<UIButton>();
			button.isEnabled = false;
			labelLevelNumber.gameObject.SetActive(false);
			labelScore.gameObject.SetActive(false);
			lockIcon.gameObject.SetActive(true);
			isLocked = true;
			return;
		}
		
		if (completed) {
			isCompleted = true;
			if (hintUsed) {
				hintIcon.gameObject.SetActive(true);
			}
			else {
				// Every entry whose gameModeId matches is shown; none is shown if no entry
				// matches.
				foreach (GUILevelButtonCompletionIcon item in completionIcons) {
					if (item.gameModeId == completedModeID) {
						item.icon.gameObject.SetActive(true);
					}
				}
			}
		}
		
		if (paused) {
			iconPause.gameObject.SetActive(true);
		}
		
		// Minutes and Seconds drop whole hours: 3725 seconds shows as 02:05.
		TimeSpan timeSpan = new TimeSpan(0, 0, playtime);
		labelScore.text = string.Format("{0:n0}", score);
		labelTime.text = string.Format("{0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);
		
		SetNumberOfStarsUnlocked(numberOfStars);
	}
	
	public int GetLevelIndex() {
		return levelIndex;
	}

	public void SwitchStatsTo(GUILevelButtonStatsType statsType) {
		if (statsHidded) {
			return;
		}

		labelScore.gameObject.SetActive(false);
		labelTime.gameObject.SetActive(false);
		starsContainer.SetActive(false);
		// All three stats are hidden first, so a locked or uncompleted button ends up showing none
		// of them.
		if (isLocked || !isCompleted) {
			return;
		}
		
		switch (statsType) {
		case GUILevelButtonStatsType.Score:
			labelScore.gameObject.SetActive(true);
			break;
			
		case GUILevelButtonStatsType.PlayTime:
			labelTime.gameObject.SetActive(true);
			break;
		case GUILevelButtonStatsType.Stars:
			starsContainer.SetActive(true);
			break;
		}
	}

	public void HideStats() {
		statsHidded = true;

		labelScore.gameObject.SetActive(false);
		labelTime.gameObject.SetActive(false);
		starsContainer.SetActive(false);
	}

	private void SetNumberOfStarsUnlocked(int numberOfStars) {
		if (stars.Length < 3) {
			Debug.LogWarning("Number of stars sprites for level button should at least 3.");
			return;
		}


		// The count is clamped to 0..3, and only the first numberOfStars entries are switched; the
		// others are left untouched.
		if (numberOfStars > 3) {
			numberOfStars = 3;
		}
		if (numberOfStars < 0) {
			numberOfStars = 0;
		}

		for (int i = 0; i < numberOfStars; i++) {
			stars[i].starIconEnabled.gameObject.SetActive(true);
			stars[i].starIconDisabled.gameObject.SetActive(false);
		}
	}
}
