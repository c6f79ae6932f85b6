using UnityEngine;

public static class ScreenHelper
{
	/// <summary>
	/// SD below the HD cutoff, HD below the SHD cutoff, else SHD. A size is below a cutoff when its
	/// width or its height is smaller. Only the size counts, not the platform or the device kind.
	/// Without a camera the screen's size is used.
	/// </summary>
	public static ResolutionType GetResolutionTypeForCamera(Camera camera, bool useDefaultCutoffs = true, ScreenSize HDCutoff = null, ScreenSize SHDCutoff = null)
	{
		if (useDefaultCutoffs)
		{
			HDCutoff = ScreenSettings.Instance.GetHDResolutionCutoff();
			SHDCutoff = ScreenSettings.Instance.GetSHDResolutionCutoff();
		}

		int width = camera != null ? camera.GetScreenWidth() : Screen.width;
		int height = camera != null ? camera.GetScreenHeight() : Screen.height;

		if (IsBelowCutoff(width, height, HDCutoff))
		{
			return ResolutionType.SD;
		}
		if (IsBelowCutoff(width, height, SHDCutoff))
		{
			return ResolutionType.HD;
		}
		return ResolutionType.SHD;
	}

	static bool IsBelowCutoff(int width, int height, ScreenSize cutoff)
	{
		return width < cutoff.width || height < cutoff.height;
	}
}
