/*
 * Holds one trophy: a title, a description, an image name and a levelpack ID, plus the ID, enabled
 * flag and order from DBDataOrdered.
 */
using UnityEngine;

public class TrophyData : DBDataOrdered
{
	private string _title;
	private string _description;
	private string _image;
	private int _levelpackID;
	
	public TrophyData(int id, bool enabled, int order, 
	                  string title, string description,
	                  string image,
	                  int levelpackID) : base(id, enabled, order)
	{
		_title = title;
		_description = description;
		_image = image;
		_levelpackID = levelpackID;
	}
	
	public string GetTitle() {
		return _title;
	}

	public string GetDescription() {
		return _description;
	}

	public string GetImage() {
		return _image;
	}

	public int GetLevelpackID() {
		return _levelpackID;
	}

	/// <summary>
	/// Treats both 0 and SQLiteHelper.NO_ID as having no level pack; any other value counts as
	/// related.
	/// </summary>
	public bool IsLevelpackRelated() {
		if (_levelpackID == 0 || _levelpackID == SQLiteHelper.NO_ID) {
			return false;
		}
		
		return true;
	}
}
