/*
 * Trophy page object whose icon is loaded from Resources by file name; a texture that is not found
 * leaves the current icon in place.
 */
using UnityEngine;

public class GUITrophy : GUIPageObjectWithID 
{
	public UITexture icon;

	public void SetIconFromFile(string iconFilename)
	{
		Texture2D texture = Resources.Load(iconFilename, typeof(Texture2D)) as Texture2D;
		if (texture != null) {
			icon.mainTexture = texture;
		}
	}
}
