/*
 * Shows "more games" ad content from one or more ad networks, taking them in turn. SetAPIs stores
 * the ordered list of networks. InitAPI walks that list once to start PlayHaven or to wire up the
 * ChartBoost callbacks. Each ShowMoreGames call with no argument asks CycleAPIs for the next
 * network in round-robin order. The ChartBoost callback handlers only write to the log.
 */
using UnityEngine;

public class AdsManager {
	
	/// <summary>
	/// Starts as a single None entry, so ShowMoreGames called before SetAPIs ends up in the "No ads
	/// API is set" branch.
	/// </summary>
	private AdsAPI[]	apis;
	private bool		initialized;
	
	/// <summary>
	/// Position in apis that CycleAPIs returns next. CycleAPIs and SetAPIs keep it between 0 and
	/// apis.Length - 1.
	/// </summary>
	private int 		_currentAPIIndex;
	
	private static AdsManager instance = null;
	
	public AdsManager() {
		apis		= new AdsAPI[] { AdsAPI.None };
	}
	
	/// <summary>
	/// Call SetAPIs first: once initialized is true, a later SetAPIs changes the rotation, but the
	/// newly added networks are never set up here. The rotation restarts at index 0.
	/// </summary>
	public void InitAPI() {
		
		if( initialized )
			return;
		
		BuildSettings.Instance.Initialize();
		
		_currentAPIIndex = 0;
		// A list that names the same network twice runs its setup again, so ChartBoost would then
		// log each callback twice.
		foreach( AdsAPI api in apis ) {		
			switch( api ) {				
				
				// playHaven
				
				case AdsAPI.PlayHaven:
					if( LogSettings.adsLogEnabled )
						Debug.Log("Initializing PlayHaven ads API.");
					
					PlayHaven.PlayHavenManager.instance.OpenNotification ();
				break;
				
				
				// ChartBoost
				
				case AdsAPI.ChartBoost:
					if( LogSettings.adsLogEnabled )
						Debug.Log("Initializing ChartBoost ads API.");
					
					// All nine handlers only log the callback.
					ChartBoostAndroidManager.didFailToLoadMoreAppsEvent		+= didFailToLoadMoreAppsEvent;
					ChartBoostAndroidManager.didCacheInterstitialEvent		+= didCacheInterstitialEvent;
					ChartBoostAndroidManager.didCacheMoreAppsEvent			+= didCacheMoreAppsEvent;
					ChartBoostAndroidManager.didFinishInterstitialEvent		+= didFinishInterstitialEvent;
					ChartBoostAndroidManager.didFinishMoreAppsEvent			+= didFinishMoreAppsEvent;
					ChartBoostAndroidManager.didCloseMoreAppsEvent			+= didCloseMoreAppsEvent;
					ChartBoostAndroidManager.didFailToLoadInterstitialEvent	+= didFailToLoadInterstitialEvent;
					ChartBoostAndroidManager.didShowInterstitialEvent		+= didShowInterstitialEvent;
					ChartBoostAndroidManager.didShowMoreAppsEvent			+= didShowMoreAppsEvent;
					
					ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE",false);
					// onStart follows init, and cacheMoreApps fetches the more-apps content before
					// the first showMoreApps call.
					ChartBoostAndroid.onStart ();
					ChartBoostAndroid.cacheMoreApps ();

					
				break;
				
				
				
				
				// None, Generic and any other value need no setup.
				default:
				break;
			}
		}
		
		initialized			= true;
	}
	
	
	/// <summary>
	/// An empty argument list is ignored, and the previous list stays in place.
	/// </summary>
	public void SetAPIs( params AdsAPI[] apisTypes ) {
		
		if( apisTypes.Length > 0 ) {
			apis = apisTypes;
			// A rotation index past the new list's end starts again from the first API.
			if( _currentAPIIndex >= apis.Length ) {
				_currentAPIIndex = 0;
			}
		}

	}
	
	/// <summary>
	/// Each call moves the rotation on, so with { PlayHaven, ChartBoost } successive calls go
	/// PlayHaven, ChartBoost, PlayHaven.
	/// </summary>
	public void ShowMoreGames() {
		ShowMoreGames( CycleAPIs() );
	}
	
	/// <summary>
	/// Uses the given network directly, without touching the rotation index or checking
	/// initialization. Generic only logs; None and unhandled values log that no API is set.
	/// </summary>
	public void ShowMoreGames( AdsAPI forceApi  ) {
		switch( forceApi ) {
			
			case AdsAPI.Generic:
				if( LogSettings.adsLogEnabled )
					Debug.Log("Show more games using generic ads API.");
			break;
			
			// PlayHaven
			
			case AdsAPI.PlayHaven:
				if( LogSettings.adsLogEnabled )
					Debug.Log("Show more games using PlayHaven API.");

				PlayHaven.PlayHavenManager.instance.ContentRequest("moregames", true);
			break;
			
			// ChartBoost			
			
			case AdsAPI.ChartBoost:
				if( LogSettings.adsLogEnabled )
					Debug.Log("Show more games using ChartBoost API.");
				
				ChartBoostAndroid.showMoreApps ();
			break;
			
			
			
			
			default:
				if( LogSettings.adsLogEnabled )
					Debug.Log("No ads API is set.");
				break;
			
		}
	}
	
	private void didFailToLoadMoreAppsEvent() {
		
		Debug.Log("Chartboost didFailToLoadMoreAppsEvent");
	}
	
	private void didCacheInterstitialEvent( string location ) {

		Debug.Log("Chartboost didCacheInterstitialEvent: " + location);
	}
	
	private void didCacheMoreAppsEvent() {
		
		Debug.Log("Chartboost didCacheMoreAppsEvent");
	}
	
	private void didFinishInterstitialEvent( string param ) {
		
		Debug.Log("Chartboost didFinishInterstitialEvent: " + param);
	}
	
	private void didFinishMoreAppsEvent( string param ) {
		
		Debug.Log("Chartboost didFinishMoreAppsEvent: " + param);
	}
	
	private void didCloseMoreAppsEvent() {
		
		Debug.Log("Chartboost didCloseMoreAppsEvent");
	}
	
	private void didFailToLoadInterstitialEvent( string location ) {
		
		Debug.Log("Chartboost didFailToLoadInterstitialEvent: " + location);
	}
	
	private void didShowInterstitialEvent( string location ) {
		
		Debug.Log("Chartboost didShowInterstitialEvent: " + location);
	}
	
	private void didShowMoreAppsEvent() {
		
		Debug.Log("Chartboost didShowMoreAppsEvent");
	}

	
	/// <summary>
	/// Returns the entry at the current index, then moves the index on, wrapping to 0 past the end.
	/// With three entries, index 2 returns apis[2] and resets the index to 0. An empty list returns
	/// None, and the bounds check guards against an index left too large.
	/// </summary>
	private AdsAPI CycleAPIs() {
		
		if( apis.Length < 1 ) {
			return AdsAPI.None;
		}
		
		AdsAPI returnAPI = AdsAPI.None;
		
		if( _currentAPIIndex < apis.Length ) {
			returnAPI = apis[_currentAPIIndex];
		}

		_currentAPIIndex += 1;
		if( _currentAPIIndex >= apis.Length ) {
			_currentAPIIndex = 0;
		}
		
		return returnAPI;
	}

	
	/// <summary>
	/// Created on first access.
	/// </summary>
	public static AdsManager Instance {
		get {
			if( instance == null ) {
				instance = new AdsManager();
			}
			return instance;
		}
	}

}
