/*
 * Base for any object placed on a page: it keeps an ID set by the owner and the page index set by
 * GUIPagesContainer when it positions the object.
 */
using UnityEngine;

public class GUIPageObjectWithID : MonoBehaviour
{
	private int id;
	private int pageIndex;

	public int GetID()
	{
		return id;
	}

	public void SetID(int newID)
	{
		id = newID;
	}

	public int GetPageIndex()
	{
		return pageIndex;
	}

	public void SetPageIndex(int newPageIndex)
	{
		pageIndex = newPageIndex;
	}
}
