/*
 * A serializable set of three image path strings, one each for SD, HD and SHD.
 */
using System;

[Serializable]
public class GUIImagesPaths
{
	public string SDPath;
	public string HDPath;
	public string SHDPath;
}
