/*
 * A serializable record pairing a reference atlas with its SD, HD and SHD atlas path strings.
 */
using System;

[Serializable]
public class AtlasSettings
{
	public UIAtlas referenceAtlas;
	public string SDAtlasPath;
	public string HDAtlasPath;
	public string SHDAtlasPath;
}
