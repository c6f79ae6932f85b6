/*
 * Serializable list of localization groups: one per screen, plus shared groups such as popups,
 * tutorial and emails.
 */
using System;

[Serializable]
public enum LocalizationPages
{
	General,
	MainMenu,
	LevelPackSelectionScreen,
	LevelSelectionScreen,
	OptionsScreen,
	GameScreen,
	GameModeSelectionScreen,
	LevelNames,
	LevelPackNames,
	Trophies,
	Achievements,
	LanguageSelectionScreen,
	CreditsScreen,
	Popups,
	Tutorial,
	Emails
}
