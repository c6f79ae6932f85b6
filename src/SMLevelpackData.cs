/// <summary>
/// Holds a levelpack ID and a level index, which defaults to 1, both read-only after construction.
/// </summary>
public class SMLevelpackData
{
    private int _levelpackID;
	private int _levelIndex;

    public SMLevelpackData(int levelpackID, int levelIndex = 1)
    {
		_levelpackID = levelpackID;
		_levelIndex = levelIndex;
    }

	public int GetLevelpackID()
	{
		return _levelpackID;
	}

	public int GetLevelIndex()
	{
		return _levelIndex;
	}
}
