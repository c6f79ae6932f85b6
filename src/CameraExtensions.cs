/*
 * Extension methods that return a camera's pixelWidth and pixelHeight as ints.
 */
using UnityEngine;

public static class CameraExtensions
{
	public static int GetScreenWidth(this Camera camera)
	{
		return (int)camera.pixelWidth;
	}

	public static int GetScreenHeight(this Camera camera)
	{
		return (int)camera.pixelHeight;
	}
}
