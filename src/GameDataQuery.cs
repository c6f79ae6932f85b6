/*
 * Reads typed columns from the current row of an SQLite query result, using column names from
 * GameDataQueryFields. IsEmpty depends on the ID column, and GetFieldColor combines four integer
 * columns into one color.
 */
using UnityEngine;
using System;

public class GameDataQuery : SQLiteQuery
{
    public GameDataQuery(SQLiteDB sqliteDb, string query) : base(sqliteDb, query)
    {
    }

    public bool IsEmpty()
    {
        // A row counts as empty when its ID reads as SQLiteHelper.NO_ID.
        if(GetFieldID() == SQLiteHelper.NO_ID)
        {
            return true;
        }

        return false;
    }

    public int GetFieldID()
    {
        return GetInteger(GameDataQueryFields.ID);
    }

    public bool GetFieldEnabled()
    {
        return GetBool(GameDataQueryFields.ENABLED);
    }

    public string GetFieldTitle()
    {
        return GetString(GameDataQueryFields.TITLE);
    }

    public string GetFieldDescription()
    {
        return GetString(GameDataQueryFields.DESCRIPTION);
    }

    public string GetFieldImage()
    {
        return GetString(GameDataQueryFields.IMAGE);
    }

    public int GetFieldOrder()
    {
        return GetInteger(GameDataQueryFields.ORDER);
    }

    public float GetFloat(string fieldName)
    {
        // Narrowing to float keeps only about seven significant digits.
        return (float)GetDouble(fieldName);
    }

    public bool GetBool(string fieldName)
    {
        // Only a stored 0 reads as false; any other integer, negatives included, reads as true.
        return Convert.ToBoolean(GetInteger(fieldName));
    }

    public Color GetFieldColor()
    {
        Color color = new Color(1f, 1f, 1f, 1f);
        // Each channel is stored as 0–255 and scaled to Unity's 0–1 range without clamping, so 128
        // becomes about 0.502.
        color.r = GetInteger(GameDataQueryFields.COLOR_RED) / 255.0f;
        color.g = GetInteger(GameDataQueryFields.COLOR_GREEN) / 255.0f;
        color.b = GetInteger(GameDataQueryFields.COLOR_BLUE) / 255.0f;
        color.a = GetInteger(GameDataQueryFields.COLOR_ALPHA) / 255.0f;

        return color;
    }
}
