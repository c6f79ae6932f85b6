/*
 * Holds one achievement record: a title, two descriptions, an icon file name, an ID string for
 * each platform service, a levelpack ID and a type ID, plus the ID, enabled flag and order from
 * DBDataOrdered. All values are set once in the constructor and only read afterwards. The two type
 * checks compare the stored type ID with IDs looked up from AchievementsSettings.Instance for the
 * Levelpacks and HalfLevelpacks kinds, so that settings object must be reachable whenever they are
 * called.
 */
using UnityEngine;

public class AchievementData : DBDataOrdered
{
	private string _title;
	private string _description;
	private string _descriptionUnlocked;
	private string _iconFilename;
	private string _gameCenterIDiPhone;
	private string _gameCenterIDiPad;
	private string _gameCenterIDMac;
	private string _amazonGameCircleID;
	private string _googlePlayGameServiceID;
	private int _levelpackID;
	private int _typeID;

	/// <summary>
	/// The order value comes third, right after enabled, and the Game Center IDs are taken in the
	/// order iPhone, iPad, Mac; each one is assigned to its matching field even though the
	/// assignments below run in a different order.
	/// </summary>
	public AchievementData(int id, bool enabled, int order, 
	                       string title, string description,
	                       string descriptionUnlocked,
	                       string iconFilename,
	                       string gameCenterIDiPhone, string gameCenterIDiPad, string gameCenterIDMac,
	                       string amazonGameCircleID,
	                       string googlePlayGameServiceID,
	                       int levelpackID, int typeID) : base(id, enabled, order) {
		this._title = title;
		this._description = description;
		this._descriptionUnlocked = descriptionUnlocked;
		this._iconFilename = iconFilename;
		this._gameCenterIDiPad = gameCenterIDiPad;
		this._gameCenterIDiPhone = gameCenterIDiPhone;
		this._gameCenterIDMac = gameCenterIDMac;
		this._amazonGameCircleID = amazonGameCircleID;
		this._googlePlayGameServiceID = googlePlayGameServiceID;
		this._levelpackID = levelpackID;
		this._typeID = typeID;
	}

	public string GetTitle() {
		return _title;
	}

	public string GetDescription() {
		return _description;
	}

	public string GetDescriptionUnlocked() {
		return _descriptionUnlocked;
	}

	public string GetIconFilename() {
		return _iconFilename;
	}

	public string GetGameCenterIDforiPhone() {
		return _gameCenterIDiPhone;
	}

	public string GetGameCenterIDforiPad() {
		return _gameCenterIDiPad;
	}

	public string GetGameCenterIDforMac() {
		return _gameCenterIDMac;
	}

	public string GetAmazonGameCircleID() {
		return _amazonGameCircleID;
	}

	public string GetGooglePlayGameServiceID() {
		return _googlePlayGameServiceID;
	}

	public int GetLevelpackID() {
		return _levelpackID;
	}

	/// <summary>
	/// Returns false when the levelpack ID is 0 or SQLiteHelper.NO_ID, before the type is checked.
	/// Otherwise it returns true only if the type ID equals the Levelpacks or the HalfLevelpacks
	/// type ID from AchievementsSettings. For example, levelpack ID 5 with any other type ID gives
	/// false.
	/// </summary>
	public bool IsLevelpackAchievement() {
		if (_levelpackID == 0 || _levelpackID == SQLiteHelper.NO_ID) {
			return false;
		}
		
		return (_typeID == AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.Levelpacks)
		        || _typeID == AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.HalfLevelpacks));
	}

	/// <summary>
	/// Checks only the type ID and ignores the levelpack ID, so it can return true for an
	/// achievement that IsLevelpackAchievement reports as false.
	/// </summary>
	public bool ActivatedForHalfOfLevelpack() {
		return (_typeID == AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.HalfLevelpacks));
	}
}
