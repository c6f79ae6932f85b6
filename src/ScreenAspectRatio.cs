using UnityEngine;

public static class ScreenAspectRatio
{
	// how far width / height may be from a known device ratio and still count as it
	private const float matchTolerance = 0.01f;

	private static readonly float[] knownRatios = {
		iOSDeviceAspectRatio.iPadWide, iOSDeviceAspectRatio.iPadTall,
		iOSDeviceAspectRatio.iPhoneWide, iOSDeviceAspectRatio.iPhoneTall,
		iOSDeviceAspectRatio.iPhone5Wide, iOSDeviceAspectRatio.iPhone5Tall
	};

	/// <summary>
	/// Width over height, given as the exact known device ratio it matches (in either orientation),
	/// e.g. 1136x640 gives iPhone5Wide and 768x1024 iPadTall; a ratio matching none is returned as
	/// it is.
	/// </summary>
	public static float GetAspectRatioForResolution(Rect resolution)
	{
		float ratio = resolution.width / resolution.height;

		foreach (float knownRatio in knownRatios)
		{
			if (Mathf.Abs(ratio - knownRatio) < matchTolerance)
			{
				return knownRatio;
			}
		}
		return ratio;
	}
}
