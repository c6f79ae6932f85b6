// Stand-in for the Android display metrics plug-in (DisplayMetricsAndroid): the device's pixels
// are the engine stand-in's screen size.
using UnityEngine;

public static class DisplayMetricsAndroid
{
	public static int WidthPixels
	{
		get { return Screen.width; }
	}

	public static int HeightPixels
	{
		get { return Screen.height; }
	}
}
