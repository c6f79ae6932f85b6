// Stand-in for the SQLite kit (SQLiteDB, SQLiteQuery), on Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
	internal SqliteConnection connection;

	/// <summary>
	/// Copies the database in the stream's bytes into an in-memory database (through a temporary
	/// file, which is deleted at once).
	/// </summary>
	public void OpenStream(string name, Stream stream)
	{
		string path = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N") + ".db");
		stream.Position = 0;
		using (FileStream file = File.Create(path))
		{
			stream.CopyTo(file);
		}
		try
		{
			using (SqliteConnection source = new SqliteConnection("Data Source=" + path + ";Mode=ReadOnly;Pooling=False"))
			{
				source.Open();
				SqliteConnection memory = new SqliteConnection("Data Source=:memory:");
				memory.Open();
				source.BackupDatabase(memory);
				connection = memory;
			}
		}
		finally
		{
			File.Delete(path);
		}
	}
}

/// <summary>
/// Runs its query at once, under a lock on the database (the game queries it from several
/// threads), and keeps the rows. Reading a column with no current row or a NULL value gives -1,
/// 0 or null.
/// </summary>
public class SQLiteQuery
{
	private readonly Dictionary<string, int> columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
	private readonly List<object[]> rows = new List<object[]>();
	private int current = -1;

	public SQLiteQuery(SQLiteDB db, string query)
	{
		lock (db)
		{
			using (SqliteCommand command = db.connection.CreateCommand())
			{
				command.CommandText = query;
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					for (int i = 0; i < reader.FieldCount; i++)
					{
						columns[reader.GetName(i)] = i;
					}
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
				}
			}
		}
	}

	public bool Step()
	{
		if (current < rows.Count)
		{
			current++;
		}
		return current < rows.Count;
	}

	private object Value(string field)
	{
		if (current < 0 || current >= rows.Count)
		{
			return null;
		}
		object value = rows[current][columns[field]];
		return value is DBNull ? null : value;
	}

	public int GetInteger(string field)
	{
		object value = Value(field);
		return value == null ? -1 : Convert.ToInt32(value);
	}

	public double GetDouble(string field)
	{
		object value = Value(field);
		return value == null ? 0 : Convert.ToDouble(value);
	}

	public string GetString(string field)
	{
		object value = Value(field);
		return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	public void Release()
	{
		rows.Clear();
		current = -1;
	}
}
