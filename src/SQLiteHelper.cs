/// <summary>
/// Values shared by the game's SQLite readers.
/// </summary>
public static class SQLiteHelper
{
	public const int NO_ID = -1;
}
