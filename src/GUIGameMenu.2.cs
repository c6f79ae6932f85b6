using UnityEngine;

/// <summary>
/// Reports which in-game menu entry was clicked.
/// </summary>
public delegate void GUIGameMenuEventButtonClicked(GUIGameMenuButtons button);
public delegate void GUIEventSelectLevelLayer(int layer);

public enum GUIGameMenuButtons
{
	Continue,
	LevelSelect,
	LevelPackSelect,
	MainMenu,
	Sound,
	Music
}
