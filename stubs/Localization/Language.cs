// Stand-in for the localization package (API contract).
public static class Language
{
	public static string Get(string key, string sheetTitle) { return key; }
	public static string Get(string key) { return key; }
	public static void SwitchLanguage(string languageCode) { }
}
