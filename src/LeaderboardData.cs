/*
 * Holds one leaderboard record: a title, a description and an ID string for each platform service,
 * set once in the constructor and read through getters. It derives from DBData rather than
 * DBDataOrdered, so it has an ID and an enabled flag but no sort order.
 */
using UnityEngine;

public class LeaderboardData : DBData
{
	private string _title;
	private string _description;
	private string _gameCenterIDiPhone;
	private string _gameCenterIDiPad;
	private string _gameCenterIDMac;
	private string _amazonGameCircleID;
	private string _googlePlayGameServiceID;
	
	/// <summary>
	/// The Game Center IDs are taken in the order iPhone, iPad, Mac. The assignments below run in a
	/// different order, but each parameter goes to its matching field.
	/// </summary>
	public LeaderboardData(int id, bool enabled, 
	                       string title, string description,
	                       string gameCenterIDiPhone, string gameCenterIDiPad, string gameCenterIDMac,
	                       string amazonGameCircleID,
	                       string googlePlayGameServiceID) : base(id, enabled) {
		this._title = title;
		this._description = description;
		this._gameCenterIDiPad = gameCenterIDiPad;
		this._gameCenterIDiPhone = gameCenterIDiPhone;
		this._gameCenterIDMac = gameCenterIDMac;
		this._amazonGameCircleID = amazonGameCircleID;
		this._googlePlayGameServiceID = googlePlayGameServiceID;
	}
	
	public string GetTitle() {
		return _title;
	}

	public string GetDescription() {
		return _description;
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
}
