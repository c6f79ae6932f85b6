/// <summary>
/// Constant strings, each equal to its own name, used as keys in place of typed literals, so a
/// misspelt key fails to compile.
/// </summary>
public static class iTweenParameters
{
	public const string position = "position";
	public const string islocal = "islocal";
	public const string time = "time";
	public const string delay = "delay";
	public const string easetype = "easetype";
	public const string onupdate = "onupdate";
	public const string onstart = "onstart";
	public const string onstartparams = "onstartparams";
	public const string oncomplete = "oncomplete";
}
