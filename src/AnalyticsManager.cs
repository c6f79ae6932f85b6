/*
 * Sends analytics events to Flurry, or for the generic API only to the debug log, and keeps a
 * Flurry session open while the app is in the foreground. Callers choose the backend with SetAPI
 * and then call InitAPI once. InitAPI starts a session and subscribes to the application's pause
 * and quit events. LogEvent drops every event until InitAPI has run. The section loggers reached
 * through the Log property build the events and call LogEvent.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsManager {
		
	/// <summary>
	/// Read on every call. Set it before InitAPI, because the first session is started with
	/// whatever value is in place then.
	/// </summary>
	private AnalyticsAPI 	api;
	private AnalyticsLog	log;
	private bool			initialized;
	
	private static AnalyticsManager instance = null;
	
	/// <summary>
	/// Private, so Instance is the only way to get a manager. It creates the AnalyticsLog that all
	/// section loggers come from.
	/// </summary>
	private AnalyticsManager() {
		api	= AnalyticsAPI.Generic;
		log	= new AnalyticsLog();
	}
	
	/// <summary>
	/// Calls after the first one do nothing.
	/// </summary>
	public void InitAPI() {

		if( initialized )
			return;

		BuildSettings.Instance.Initialize();

		StartSession();

		ApplicationListener.Instance.pauseEvent	+= OnAppPause;
		ApplicationListener.Instance.quitEvent	+= OnAppQuit;
				
		initialized								= true;
	}
	
	public void SetAPI( AnalyticsAPI newAPI ) {
		api = newAPI;
	}

	/// <summary>
	/// The switch has no default, so backends other than Flurry and Generic receive nothing.
	/// </summary>
	public void LogEvent( AnalyticsEvent analyticsEvent ) {

		if( !initialized )
			return;

		switch( api ) {
			
			// Flurry
			
			case AnalyticsAPI.Flurry:
				if( LogSettings.analyticsLogEnabled )
					Debug.Log("Logging event \"" + analyticsEvent.GetTitle() + "\" using Flurry API.");

				// Events with parameters go out with the dictionary. Events without them use the
				// title-only overload, because GetParametersInFlurryFormat would return null.
				if( analyticsEvent.HasParameters() ) {
					Dictionary<string,string> parameters = analyticsEvent.GetParametersInFlurryFormat();
					FlurryAndroid.logEvent( analyticsEvent.GetTitle(), parameters );
					if( LogSettings.analyticsLogEnabled ) {
						foreach( KeyValuePair<string,string> param in parameters ) {
							Debug.Log( param.Key + " = " + param.Value );
						}
					}
				} else {
					FlurryAndroid.logEvent( analyticsEvent.GetTitle() );
				}
			break;
			
			
			// Generic
			
			case AnalyticsAPI.Generic:
				if( LogSettings.analyticsLogEnabled )
					Debug.Log("Logging event \"" + analyticsEvent.GetTitle() + "\" using generic API.");
			break;
			
		}
	}
	
	
	public AnalyticsLog Log {
		get {
			return log;
		}
	}
	
	
	// Internal
	
	private void StartSession() {
		
		switch( api ) {
			
			// Flurry
			
			case AnalyticsAPI.Flurry:
				if( LogSettings.analyticsLogEnabled )
					Debug.Log("Start flurry API session");

				// The Flurry ID comes from BuildSettings, which InitAPI initializes just before
				// the first call here.
				FlurryAndroid.onStartSession( BuildSettings.Instance.GetFlurryID(), false, false );
			break;
			
			
			// Generic
			
			case AnalyticsAPI.Generic:
				if( LogSettings.analyticsLogEnabled )
					Debug.Log("Start generic API session");
			break;
			
		}
	}
	
	private void EndSession() {
		
		switch( api ) {
			
			// Flurry
			
			case AnalyticsAPI.Flurry:
				if( LogSettings.analyticsLogEnabled )
					Debug.Log("End flurry API session");

				FlurryAndroid.onEndSession();
			break;
			
			
			// Generic
			
			case AnalyticsAPI.Generic:
				if( LogSettings.analyticsLogEnabled )
					Debug.Log("End generic API session");
			break;
			
		}
	}
	
	/// <summary>
	/// Each pause and resume pair closes the Flurry session and opens a new one with the same ID.
	/// </summary>
	private void OnAppPause( bool pause ) {

		if( pause )
			EndSession();
		else
			StartSession();

	}
	
	/// <summary>
	/// Quitting ends the session, and no new one is started.
	/// </summary>
	private void OnAppQuit() {
		EndSession();
	}
			
	
	public static AnalyticsManager Instance {
		get	{

			if( instance == null ) {
				instance = new AnalyticsManager();
			}

			return instance;
		}
	}
}
