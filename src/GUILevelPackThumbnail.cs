/*
 * Small level pack tile for a page grid: it loads an icon from Resources, shows a localized title
 * and a collected/total star count, and keeps the level pack ID in its base class.
 */
using UnityEngine;


public class GUILevelPackThumbnail : GUIPageObjectWithID
{
	public UITexture icon;
	public UILabel titleLabel;
	public UILabel statusLabel;

	/// <summary>
	/// Storing the ID here lets GUIPagesContainer.GetPageIndexForObjectWithID find the page that
	/// holds this pack.
	/// </summary>
	public void SetIconFromFile(string filename, int newLevelpackID)
	{
		icon.mainTexture = Resources.Load(filename, typeof(Texture2D)) as Texture2D;
		SetID(newLevelpackID);
	}

	public void SetTitle(string title)
	{
		titleLabel.text = LocalizationManager.Instance.Get(title, LocalizationPages.LevelPackNames);
	}

	public void SetStarsStatus(int starsCollected, int starsTotal)
	{
        statusLabel.text = string.Format("{0}/{1}", starsCollected, starsTotal);
	}



	public int GetLevelpackID()
	{
		return GetID();
	}
}
