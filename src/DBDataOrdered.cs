/*
 * Adds a fixed sort order to the ID and enabled flag of DBData.
 */
using UnityEngine;

public class DBDataOrdered : DBData
{
	private int _order;
	
	public DBDataOrdered(int id, bool enabled, int order) : base(id, enabled) {
		_order = order;
	}
	
	public int GetOrder() {
		return _order;
	}
}
