// Stand-in for the SQLite kit (API contract), on Microsoft.Data.Sqlite.
using System.IO;

public class SQLiteDB
{
	public void OpenStream(string name, Stream stream) { }
}

public class SQLiteQuery
{
	public SQLiteQuery(SQLiteDB db, string query) { }
	public bool Step() { return false; }
	public int GetInteger(string field) { return -1; }
	public double GetDouble(string field) { return 0; }
	public string GetString(string field) { return null; }
	public void Release() { }
}
