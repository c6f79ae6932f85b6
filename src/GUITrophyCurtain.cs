/*
 * On start, sets the sibling UITexture to the named image resolved through the given paths; with
 * no UITexture, or no texture found, nothing changes.
 */
using UnityEngine;

public class GUITrophyCurtain : MonoBehaviour 
{
	public GUIImagesPaths path;
	public string textureFilename;

	private void Start()
	{
		UITexture imageTexture = GetComponent<UITexture>();
		if(imageTexture) {
			Texture2D texture = ResourcesImagesLoader.GetTextureForImage(textureFilename, path);
			if (texture != null) {
				imageTexture.mainTexture = texture;
			}
		}
	}
}
