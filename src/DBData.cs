/*
 * Base record holding an integer ID and an enabled flag, both fixed at construction and readable
 * through getters.
 */
using UnityEngine;

public class DBData {

	private int _id;
	private bool _enabled;

	public DBData(int id, bool enabled) {
		_id = id;
		_enabled = enabled;
	}

	public int GetID() {
		return _id;
	}
	
	public bool IsEnabled() {
		return _enabled;
	}
}
