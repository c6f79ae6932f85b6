/// <summary>
/// Three public static switches, all true at start, readable and settable from anywhere.
/// </summary>
public static class LogSettings
{
	public static bool achievementsLogEnabled = true;
	public static bool analyticsLogEnabled = true;
	public static bool adsLogEnabled = true;
}
