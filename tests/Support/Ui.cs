using System;
using UnityEngine;

/// <summary>
/// The host's part for tests: builds what a scene or a prefab holds (a UI root with its camera
/// and resolution switch, labels, buttons, popups), as the scenes would. Call the scene builders
/// inside Host.Build so Awake runs once the fields are set.
/// </summary>
public static class Ui
{
	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	public static T Add<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>The UI root with its main camera, resolution switch (every resolution's path of
	/// the named images is "Images/name") and the anchor popups go under.</summary>
	public static UIRoot Root(params string[] images)
	{
		GameObject rootObject = new GameObject("UI Root");
		UIRoot root = rootObject.AddComponent<UIRoot>();
		GameObject cameraObject = Child(rootObject, "Camera");
		cameraObject.tag = "MainCamera";
		Camera camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<UICamera>();
		Add<UIAnchor>(cameraObject, "Anchor");
		GUIResolutionSwitchController resolutionSwitch = rootObject.AddComponent<GUIResolutionSwitchController>();
		resolutionSwitch.guiCamera = camera;
		resolutionSwitch.images = Array.ConvertAll(images, name => new ImageSettings { title = name, SDPath = "Images/" + name, HDPath = "Images/" + name, SHDPath = "Images/" + name });
		return root;
	}

	public static GUIImagesPaths ImagesPaths()
	{
		return new GUIImagesPaths { SDPath = "Images/", HDPath = "Images/", SHDPath = "Images/" };
	}

	/// <summary>A label localized by BPLocalize with the key on the page.</summary>
	public static UILabel Label(GameObject parent, string name, string key, LocalizationPages page)
	{
		UILabel label = Add<UILabel>(parent, name);
		BPLocalize localize = label.gameObject.AddComponent<BPLocalize>();
		localize.wordKey = key;
		localize.page = page;
		return label;
	}

	/// <summary>A button whose click sends the function to the target.</summary>
	public static GameObject Button(GameObject parent, string name, GameObject target, string function)
	{
		GameObject button = Child(parent, name);
		button.AddComponent<UIButton>();
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return button;
	}

	/// <summary>A popup prefab: a fading panel with the popup script and a localized label.</summary>
	public static T Popup<T>(string key) where T : GlobalPopup
	{
		GameObject prefab = Host.NewPrefab(typeof(T).Name);
		prefab.AddComponent<UIPanelAlpha>();
		T popup = prefab.AddComponent<T>();
		Label(prefab, "Label", key, LocalizationPages.Popups);
		return popup;
	}

	public static void Click(GameObject button)
	{
		UICamera.Click(button);
	}
}
