/*
 * A serializable record pairing a reference font with its SD, HD and SHD font path strings.
 */
using System;

[Serializable]
public class FontSettings
{
	public UIFont referenceFont;
	public string SDFontPath;
	public string HDFontPath;
	public string SHDFontPath;
}
