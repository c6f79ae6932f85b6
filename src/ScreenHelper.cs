using UnityEngine;

public static class ScreenHelper
{
	public static ResolutionType GetResolutionTypeForCamera(Camera camera, bool useDefaultCutoffs = true, ScreenSize HDCutoff = null, ScreenSize SHDCutoff = null)
	{
		return ResolutionType.HD;
	}
}
