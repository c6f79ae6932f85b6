using UnityEngine;

public static class CameraExtensions
{
	public static int GetScreenWidth(this Camera camera)
	{
		return camera.pixelWidth;
	}

	public static int GetScreenHeight(this Camera camera)
	{
		return camera.pixelHeight;
	}
}
