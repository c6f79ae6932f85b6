using UnityEngine;

public static class ScreenAspectRatio
{
	public static float GetAspectRatioForResolution(Rect resolution)
	{
		return resolution.width / resolution.height;
	}
}
