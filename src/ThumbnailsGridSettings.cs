/*
 * Serializable grid layout read by GUIPagesContainer.PositionObjectsWithSettings: the shifts move
 * the whole grid, and the spacings are distances between cell centres.
 */
using UnityEngine;

[System.Serializable]
public class ThumbnailsGridSettings
{
	public int shiftHorizontal;
	public int shiftVertical;
	
	public int rows = 2;
	public int columns = 4;
	
	public int spaceHorizontal = 100;
	public int spaceVertical = 100;
}
