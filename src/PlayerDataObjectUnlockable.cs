/*
 * Adds a locked or unlocked flag to the ID record. It starts locked unless given, and Unlock only
 * ever sets it and can be called again.
 */
using UnityEngine;

[SerializeAll]
public class PlayerDataObjectUnlockable : PlayerDataObject
{
	protected bool _unlocked;
	
	public PlayerDataObjectUnlockable() : base()
	{
	}
	
	public PlayerDataObjectUnlockable(int id, bool unlocked) : base(id)
	{
		this._unlocked = unlocked;
	}
	
	public void Unlock()
	{
		this._unlocked = true;
	}
	
	public bool IsUnlocked()
	{
		return this._unlocked;
	}
}
