/*
 * Base per-player record holding only a data ID, which defaults to SQLiteHelper.NO_ID.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataObject
{
	protected int _id;
	
	public PlayerDataObject()
	{
		this._id = SQLiteHelper.NO_ID;
	}
	
	public PlayerDataObject(int id)
	{
		this._id = id;
	}
	
	public int GetID()
	{
		return this._id;
	}
}
