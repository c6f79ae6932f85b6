/*
 * Base class for the section loggers. It builds event names of the form "section - event", wraps
 * them with their parameters in an AnalyticsEvent and passes them to
 * AnalyticsManager.Instance.LogEvent, which drops them until InitAPI has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsLogger {
	
	public AnalyticsLogger() {
	}

	public void LogOpenScreenEvent() {

		string eventName = GetFullEventName( "Open screen" );
		SendEvent( eventName );

	}

	public void LogBackButtonClick() {
		LogButtonClick("Back button");
	}

	/// <summary>
	/// In the Game section, LogButtonClick("Restart button") sends "Game - Click button" with
	/// button = "Restart button".
	/// </summary>
	public void LogButtonClick( string buttonName ) {

		string eventName = GetFullEventName("Click button");

		List<AnalyticsEventParameter> parameters = new List<AnalyticsEventParameter>();
		parameters.Add( new AnalyticsEventParameter("button", buttonName) );
		SendEvent(eventName, parameters.ToArray() );

	}
	
	/// <summary>
	/// Subclasses override this. The base value gives names such as "none - Open screen".
	/// </summary>
	protected virtual string GetSectionTitle() {
		return "none";
	}
	
	protected string GetSectionSeparator() {
		return " - ";
	}
	
	protected string GetFullEventName( string eventName ) {
		return GetSectionTitle() + GetSectionSeparator() + eventName;
	}

	protected void SendEventWithFullName( string eventName ) {
		string name = GetFullEventName(eventName);
		SendEvent(name);
	}
	
	/// <summary>
	/// Sends the name exactly as given, with no section prefix.
	/// </summary>
	protected void SendEvent( string eventName ) {
		SendEvent( eventName, null );
	}

	protected void SendEvent( string eventName, AnalyticsEventParameter[] parameters ) {
		AnalyticsEvent eventObject = new AnalyticsEvent( eventName, parameters );
		AnalyticsManager.Instance.LogEvent( eventObject );
	}
}
