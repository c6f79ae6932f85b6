/*
 * Width-to-height ratios for iPad (4:3), iPhone (3:2) and iPhone 5 (16:9), in both landscape and
 * portrait.
 */
using UnityEngine;

public static class iOSDeviceAspectRatio 
{
	public const float iPadWide = 1.3333334f;
	public const float iPadTall = 0.75f;
	public const float iPhoneWide = 1.5f;
	public const float iPhoneTall = 0.6666667f;
	public const float iPhone5Wide = 1.7777778f;
	public const float iPhone5Tall = 0.5625f;
}
