using UnityEngine;

public static class ResourcesImagesLoader
{
	/// <summary>
	/// The texture of the image from Resources, under the path prefix for the main camera's
	/// resolution; null when there is none.
	/// </summary>
	public static Texture2D GetTextureForImage(string imageFilename, GUIImagesPaths paths)
	{
		string path;
		switch (ScreenHelper.GetResolutionTypeForCamera(Camera.main))
		{
			case ResolutionType.SD:
				path = paths.SDPath;
				break;
			case ResolutionType.SHD:
				path = paths.SHDPath;
				break;
			default:
				path = paths.HDPath;
				break;
		}
		return Resources.Load(path + imageFilename, typeof(Texture2D)) as Texture2D;
	}
}
