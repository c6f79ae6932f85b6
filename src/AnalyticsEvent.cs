/*
 * Holds an analytics event title with an optional array of parameters. It turns those parameters
 * into the string-to-string dictionary that AnalyticsManager passes to Flurry.
 */
using System.Collections.Generic;

public class AnalyticsEvent {
	
	private string						_title;
	private AnalyticsEventParameter[]	_parameters;
	
	public AnalyticsEvent( string title ) {
		_title		= title;
		_parameters	= null;
	}
	
	public AnalyticsEvent( string title, AnalyticsEventParameter[] parameters ) {
		_title		= title;
		_parameters	= parameters;
	}
	
	public string GetTitle() {
		return _title;
	}
	
	/// <summary>
	/// Returns null when there are no parameters, so callers check HasParameters first. Two
	/// parameters with the same title make Dictionary.Add throw.
	/// </summary>
	public Dictionary<string,string> GetParametersInFlurryFormat() {
		
		if( !HasParameters() )
			return null;
		
		Dictionary<string,string> result = new Dictionary<string,string>();
		foreach( AnalyticsEventParameter param in _parameters ) {
			result.Add( param.GetTitle(), param.GetValue() );
		}
		
		return result;
	}
	
	public bool HasParameters() {
		// A null array and an empty array both count as having no parameters.
		if( _parameters != null && _parameters.Length > 0 )
			return true;
		
		return false;
	}
	
}
