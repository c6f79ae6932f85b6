/*
 * Logs gameplay events for the Game section: button clicks on the level screens, in-game menu use,
 * and level start, restart and completion with details of the level. Each method builds a list of
 * parameters, converts it to an array and sends it through the base class. Numbers, flags and
 * times are turned into text here, so every parameter is of the String type.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsLoggerGame : AnalyticsLogger {
	
	public AnalyticsLoggerGame() {
	}
	
	protected override string GetSectionTitle() {
		return "Game";
	}
	
	public void LogMenuButtonClick() {
		LogButtonClick("Menu button");
	}

	public void LogRestartButtonClick() {
		LogButtonClick("Restart button");
	}

	public void LogNextLevelButtonClick() {
		LogButtonClick("Next level button");
	}
	
	public void LogLevelSelectButtonClick() {
		LogButtonClick("Level select button");
	}
	
	public void LogContinueButtonClick() {
		LogButtonClick("Continue button");
	}
	
	/// <summary>
	/// Calls SendEvent directly, so the name is "Ingame Menu - Open" without the "Game - " prefix
	/// that the menu button clicks get.
	/// </summary>
	public void LogIngameMenuOpen() {
		SendEvent("Ingame Menu - Open");
	}
	
	/// <summary>
	/// Sends "Game - Ingame Menu - Click button" with the button name. The public in-game menu
	/// methods below are thin wrappers over it.
	/// </summary>
	protected void LogIngameMenuButtonClick( string buttonName ) {
		
		string eventName = GetFullEventName("Ingame Menu - Click button");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("button", buttonName) );
		SendEvent(eventName, parameters.ToArray() );
	}
	
	public void LogIngameMenuContinueButtonClick() {
		LogIngameMenuButtonClick("Continue button");
	}
	
	public void LogIngameMenuLevelSelectButtonClick() {
		LogIngameMenuButtonClick("Level select button");
	}
	
	public void LogIngameMenuLevelPackSelectButtonClick() {
		LogIngameMenuButtonClick("Level pack select button");
	}
	
	public void LogIngameMenuMainMenuButtonClick() {
		LogIngameMenuButtonClick("Main menu button");
	}
	
	public void LogIngameMenuSoundButtonClick() {
		LogIngameMenuButtonClick("Sound button");
	}
	
	public void LogIngameMenuMusicButtonClick() {
		LogIngameMenuButtonClick("Music button");
	}
	
	/// <summary>
	/// level_id and levelpack_id are sent as decimal strings, and alreadyPlayed as "yes" or "no".
	/// The first five keys are the same as in the restart and completion events.
	/// </summary>
	public void LogLevelStart( int levelIndex, string levelName, int levelpackID, string levelpackName, string gamemodeName, bool alreadyPlayed ) {

		string eventName = GetFullEventName("Start level");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("level_id", levelIndex.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("level_name", levelName ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_id", levelpackID.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_name", levelpackName ) );
		parameters.Add( new AnalyticsEventParameter("game_mode", gamemodeName ) );
		parameters.Add( new AnalyticsEventParameter("already_played", alreadyPlayed ? "yes" : "no" ) );
		SendEvent(eventName, parameters.ToArray() );
	}
	
	/// <summary>
	/// Uses the same five level keys as LogLevelStart, without already_played.
	/// </summary>
	public void LogLevelRestart( int levelIndex, string levelName, int levelpackID, string levelpackName, string gamemodeName ) {

		string eventName = GetFullEventName("Restart level");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("level_id", levelIndex.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("level_name", levelName ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_id", levelpackID.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_name", levelpackName ) );
		parameters.Add( new AnalyticsEventParameter("game_mode", gamemodeName ) );
		SendEvent(eventName, parameters.ToArray() );
	}
	
	/// <summary>
	/// Adds score, stars, the floored time and "improved" as "yes" or "no" to the five level keys.
	/// </summary>
	public void LogLevelCompletion( int levelIndex, string levelName, int levelpackID, string levelpackName, string gamemodeName, int score, int stars, float time, bool resultWasImproved ) {
		
		string eventName = GetFullEventName("Complete level");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("level_id", levelIndex.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("level_name", levelName ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_id", levelpackID.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_name", levelpackName ) );
		parameters.Add( new AnalyticsEventParameter("game_mode", gamemodeName ) );
		parameters.Add( new AnalyticsEventParameter("score", score.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("stars", stars.ToString() ) );
		// Mathf.FloorToInt rounds down, so 12.9 becomes "12" and -0.5 becomes "-1".
		parameters.Add( new AnalyticsEventParameter("time", Mathf.FloorToInt(time).ToString() ) );
		parameters.Add( new AnalyticsEventParameter("improved", resultWasImproved ? "yes" : "no" ) );
		SendEvent(eventName, parameters.ToArray() );
		
	}

	/// <summary>
	/// A summary for the whole pack: no level keys, only the pack ID, pack name, score and floored
	/// time.
	/// </summary>
	public void LogLevelPackCompletion( int levelpackID, string levelpackName, int score, float time ) {
		
		string eventName = GetFullEventName("Complete level pack");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("levelpack_id", levelpackID.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("levelpack_name", levelpackName ) );
		parameters.Add( new AnalyticsEventParameter("score", score.ToString() ) );
		parameters.Add( new AnalyticsEventParameter("time", Mathf.FloorToInt(time).ToString() ) );
		SendEvent(eventName, parameters.ToArray() );
		
	}
	
	/// <summary>
	/// Sent with the Game section prefix, so the name is "Game - Award trophy".
	/// </summary>
	public void LogTrophyUnlock( string trophyName ) {

		string eventName = GetFullEventName("Award trophy");

		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("trophy_name", trophyName) );
		SendEvent(eventName, parameters.ToArray() );
	}
	
	public void LogAchievementUnlock( string achievementName ) {
		
		string eventName = GetFullEventName("Unlock achievement");
		
		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("achievement_name", achievementName) );
		SendEvent(eventName, parameters.ToArray() );
	}
}
