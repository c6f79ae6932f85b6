using System.Collections.Generic;

public class UnlocksQueue
{
	public void AddItemToQueue(int itemID)
	{
	}

	public int GetNextItemInQueue()
	{
		return SQLiteHelper.NO_ID;
	}

	public bool IsQueueEmpty()
	{
		return true;
	}
}
