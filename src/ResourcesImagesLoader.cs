using UnityEngine;

public static class ResourcesImagesLoader
{
	public static Texture2D GetTextureForImage(string imageFilename, GUIImagesPaths paths)
	{
		return null;
	}
}
