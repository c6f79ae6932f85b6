/*
 * Holds one language entry: a short title, a localised title and a language code, plus the ID,
 * enabled flag and order from DBDataOrdered.
 */
using UnityEngine;

public class LanguageData : DBDataOrdered
{
	private string _shortTitle;
	private string _localisedTitle;
	private string _languageCode;
	
	public LanguageData(int id, bool enabled, string shortTitle, string localisedTitle, string languageCode, int order) : base(id, enabled, order) {
		_shortTitle = shortTitle;
		_localisedTitle = localisedTitle;
		_languageCode = languageCode;
	}
	
	/// <summary>
	/// Returns the short title, not the localised one.
	/// </summary>
	public string GetTitle() {
		return _shortTitle;
	}

	public string GetLocalisedTitle() {
		return _localisedTitle;
	}
	
	public string GetCode() {
		return _languageCode;
	}
}
