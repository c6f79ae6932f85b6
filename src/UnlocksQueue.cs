using System.Collections.Generic;

/// <summary>
/// Ids waiting to be shown, first in first out.
/// </summary>
public class UnlocksQueue
{
	private Queue<int> items = new Queue<int>();

	public void AddItemToQueue(int itemID)
	{
		items.Enqueue(itemID);
	}

	/// <summary>
	/// Takes the oldest id out of the queue; SQLiteHelper.NO_ID when the queue is empty.
	/// </summary>
	public int GetNextItemInQueue()
	{
		if (items.Count == 0)
		{
			return SQLiteHelper.NO_ID;
		}
		return items.Dequeue();
	}

	public bool IsQueueEmpty()
	{
		return items.Count == 0;
	}
}
