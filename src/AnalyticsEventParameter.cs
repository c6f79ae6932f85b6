/// <summary>
/// Pairs an analytics parameter title with either a string or a numeric value. The int constructor
/// widens its value to float, and both numeric constructors mark the type as Number. GetValue
/// renders numbers with float.ToString, so 3 becomes "3". It returns strings as stored and "no
/// value" for any other type.
/// </summary>
public class AnalyticsEventParameter {
	
	private string						_title;
	private	AnalyticsEventParameterType	_type;
	
	private string						_stringValue;
	private float						_numberValue;
	
	public AnalyticsEventParameter( string title, string newValue ) {
		_title		= title;
		_type		= AnalyticsEventParameterType.String;
		_stringValue= newValue;
	}
	
	public AnalyticsEventParameter( string title, float newValue ) {
		_title		= title;
		_type		= AnalyticsEventParameterType.Number;
		_numberValue= newValue;
	}
	
	public AnalyticsEventParameter( string title, int newValue ) {
		_title		= title;
		_type		= AnalyticsEventParameterType.Number;
		_numberValue= newValue;
	}
	
	public string GetTitle() {
		return _title;
	}
	
	public string GetValue() {
		switch( _type ) {
			case AnalyticsEventParameterType.Number:
				return _numberValue.ToString();
			
			case AnalyticsEventParameterType.String:
				return _stringValue;
			
			default:
				return "no value";
		}
	}
	
}
