/// <summary>
/// Plain holder grouping the facts of one finished level: time, cheat and improvement.
/// </summary>
public class LevelCompletionData
{
	public int levelID;
	public float playtime;
	public bool cheatUsed;
	public bool completedBefore;
	public bool resultImproved;
}
