/*
 * A serializable width and height pair, both set by its only constructor.
 */
using System;

[Serializable]
public class ScreenSize
{
	public int width;
	public int height;

	public ScreenSize(int width, int height)
	{
		this.width = width;
		this.height = height;
	}
}
