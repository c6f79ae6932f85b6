// The start: does the Unity player's part and no more. It builds the main menu scene in code as the
// scene holds it, runs the player loop for a few seconds of game time, and prints what the game
// shows and logs.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Data the game saves goes under the temp folder.
		Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-example");
		// The name registered here must match the one loaded next.
		Host.RegisterScene("MainMenu", BuildMainMenu);
		Application.LoadLevel("MainMenu");
		// Advances the loop three seconds of game time before the results are read.
		Host.Run(3f);

		Console.WriteLine();
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		// Prints every label under every UI root present after the run.
		foreach (UIRoot root in UIRoot.list)
		{
			foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
			{
				Console.WriteLine("Label " + label.name + ": " + label.text);
			}
		}
		// Instance creates the audio manager if none exists, so this call always has an object to
		// ask.
		Console.WriteLine("Music playing: " + BPAudioManager.Instance.IsMusicPlaying());
		Console.WriteLine("Errors: " + Host.Errors.Count);
	}

	private static void BuildMainMenu()
	{
		GameObject rootObject = new GameObject("UI Root");
		UIRoot root = rootObject.AddComponent<UIRoot>();
		GameObject cameraObject = Child(rootObject, "Camera");
		// The MainCamera tag is what Camera.main looks for.
		cameraObject.tag = "MainCamera";
		Camera camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<UICamera>();
		Child(cameraObject, "Anchor").AddComponent<UIAnchor>();
		rootObject.AddComponent<GUIResolutionSwitchController>().guiCamera = camera;

		GameObject menu = Child(rootObject, "Main Menu");
		MainSceneGUI gui = menu.AddComponent<MainSceneGUI>();
		// Hands the menu the root built above.
		gui.ngui = root;
		// Each popup prefab gets a localized label on the Popups page with the given key.
		gui.gameQuitPopupPrefab = Popup<GameQuitPopup>("LABEL_QUIT");
		gui.iapSelectPopupPrefab = Popup<IAPSelectPopup>("LABEL_IAP_SELECT");
		gui.iapSuccessPopupPrefab = Popup<IAPSuccessPopup>("LABEL_IAP_SUCCESS");
		gui.iapFailedPopupPrefab = Popup<IAPFailedPopup>("LABEL_IAP_FAILED");
		gui.iapDisabledPopupPrefab = Popup<IAPDisabledPopup>("LABEL_IAP_DISABLED");
		gui.iapProcessingPopupPrefab = Popup<IAPProcessingPopup>("LABEL_IAP_PROCESSING");
		gui.copyrightsLabel = Label(menu, "Copyright", "LABEL_COPYRIGHT");

		// Each row holds the button's object name, the word key of its label, and the method
		// UIButtonMessage calls.
		string[,] buttons = {
			{ "Play", "BUTTON_PLAY", "PlayButtonClick" }, { "Trophies", "BUTTON_TROPHIES", "TrophiesButtonClick" },
			{ "Achievements", "BUTTON_ACHIEVEMENTS", "AchievementsButtonClick" }, { "Leaderboards", "BUTTON_LEADERBOARDS", "LeaderboardsButtonClick" },
			{ "Options", "BUTTON_OPTIONS", "OptionsButtonClick" }, { "Solutions", "BUTTON_BUY_HINTS", "SolutionsButtonClick" }
		};
		// GetLength(0) is the row count, which is six here.
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			GameObject button = Child(menu, buttons[i, 0]);
			button.AddComponent<UIButton>();
			UIButtonMessage message = button.AddComponent<UIButtonMessage>();
			// The target is the object holding MainSceneGUI, so each functionName must be one of
			// its methods.
			message.target = menu;
			message.functionName = buttons[i, 2];
			// For example, row 0 gives a "Play Label" child of "Play" with key BUTTON_PLAY.
			Label(button, buttons[i, 0] + " Label", buttons[i, 1]);
		}
	}

	/// <summary>
	/// Creates a new object parented to the parent's transform.
	/// </summary>
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The label has no text until localization runs and BPLocalize fills it from the MainMenu
	/// page.
	/// </summary>
	private static UILabel Label(GameObject parent, string name, string key)
	{
		GameObject go = Child(parent, name);
		UILabel label = go.AddComponent<UILabel>();
		BPLocalize localize = go.AddComponent<BPLocalize>();
		localize.wordKey = key;
		localize.page = LocalizationPages.MainMenu;
		return label;
	}

	private static T Popup<T>(string key) where T : GlobalPopup
	{
		// The prefab is named after the popup type, for example "GameQuitPopup".
		GameObject prefab = Host.NewPrefab(typeof(T).Name);
		prefab.AddComponent<UIPanelAlpha>();
		T popup = prefab.AddComponent<T>();
		GameObject labelObject = new GameObject("Label");
		labelObject.transform.parent = prefab.transform;
		labelObject.AddComponent<UILabel>();
		BPLocalize localize = labelObject.AddComponent<BPLocalize>();
		localize.wordKey = key;
		localize.page = LocalizationPages.Popups;
		return popup;
	}
}
