/*
 * Lazily created shared entry point that forwards text lookups and language switches to the
 * Language class. It also tells UI objects to refresh by sending them a "Localize" message
 * carrying this manager. Page enum values are turned into the section names that Language.Get
 * takes.
 */
using UnityEngine;

public class LocalizationManager
{
	private static LocalizationManager instance;
	
	public LocalizationManager()
	{
	}
	
	public static LocalizationManager Instance
	{
		get
		{
			// Created on first access; every later call returns that same object.
			if (instance == null)
			{
				instance = new LocalizationManager();
			}
			return instance;
		}
	}
	
	public void LocalizeNGUI()
	{
		UIRoot.Broadcast("Localize", this);
	}
	
	public void LocalizeGameObject(GameObject gameObject)
	{
		// DontRequireReceiver lets the message reach the object and its children without an error
		// when none of them handles Localize.
		gameObject.BroadcastMessage("Localize", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public string Get(string word, LocalizationPages page)
	{
		return Language.Get(word, ConvertPageEnumToStringValue(page));
	}

	public string Get(string word)
	{
		return Language.Get(word);
	}

	/// <summary>
	/// Maps each page to its section name; any value not listed falls back to "General", the same
	/// as the General page.
	/// </summary>
	private string ConvertPageEnumToStringValue(LocalizationPages page)
	{
		switch(page)
		{
		case LocalizationPages.General:
			return "General";
			
		case LocalizationPages.MainMenu:
			return "Main Menu";
			
		case LocalizationPages.LevelPackSelectionScreen:
			return "Level Pack Selection Screen";
			
		case LocalizationPages.LevelSelectionScreen:
			return "Level Selection Screen";
			
		case LocalizationPages.OptionsScreen:
			return "Options Screen";
			
		case LocalizationPages.GameScreen:
			return "Game Screen";
			
		case LocalizationPages.LevelNames:
			return "Level Names";
			
		case LocalizationPages.LevelPackNames:
			return "Levelpack Names";
			
		case LocalizationPages.Trophies:
			return "Trophies";
			
		case LocalizationPages.Achievements:
			return "Achievements";
			
		case LocalizationPages.GameModeSelectionScreen:
			return "Game Mode Selection Screen";

		case LocalizationPages.LanguageSelectionScreen:
			return "Language Selection Screen";
		
		case LocalizationPages.CreditsScreen:
			return "Credits Screen";
			
		case LocalizationPages.Popups:
			return "Popups";
			
		case LocalizationPages.Tutorial:
			return "Tutorial";

		case LocalizationPages.Emails:
			return "Emails";
			
		default:
			return "General";
		}
	}
	
	public void ChangeLanguage(string languageCode)
	{
		Language.SwitchLanguage(languageCode);
	}
}
