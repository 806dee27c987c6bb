/*
 * Stores every saved value as text in one SQLite table keyed by kind, level, scene and key. Each
 * public getter and setter is a thin wrapper over Get or Set with a fixed kind string. Every
 * command goes through Command, which opens the connection and creates the table when needed and
 * binds the values as positional parameters.
 */
using System.Collections;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Saved puzzle progress in one SQLite file (save.db in Application.persistentDataPath). One table:
/// a row per kind ("other", "over", "put", "canGet", "item"), level, scene and key.
/// </summary>
public class SQLManager
{
    static SQLManager instance;
    SqliteConnection connection;
    string dbPath;

    public static SQLManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SQLManager();
        }
        return instance;
    }

    /// <summary>
    /// Opens the file again when persistentDataPath has changed.
    /// </summary>
    SqliteConnection Open()
    {
        string path = Path.Combine(Application.persistentDataPath, "save.db");
        // The path is rebuilt on every command. When it differs from the cached one, the old
        // connection is disposed and a new one is opened, so later commands use the new file; this
        // includes the first call, when dbPath is still null.
        if (path != dbPath)
        {
            if (connection != null)
            {
                connection.Dispose();
            }
            dbPath = path;
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
            connection.Open();
            // Execute calls Open again, but dbPath is already set by then, so this does not
            // recurse. The composite primary key is what lets Set overwrite a value.
            Execute("CREATE TABLE IF NOT EXISTS saves (kind TEXT, level INTEGER, scene INTEGER, key TEXT, value TEXT, PRIMARY KEY (kind, level, scene, key))");
        }
        return connection;
    }

    SqliteCommand Command(string sql, params object[] values)
    {
        SqliteCommand cmd = Open().CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < values.Length; i++)
        {
            // Values bind by position: the first becomes $0 and the second $1, matching the
            // placeholders in the SQL text.
            cmd.Parameters.AddWithValue("$" + i, values[i]);
        }
        return cmd;
    }

    void Execute(string sql, params object[] values)
    {
        using (SqliteCommand cmd = Command(sql, values))
        {
            cmd.ExecuteNonQuery();
        }
    }

    string Get(string kind, int level, int scene, string key, string def)
    {
        using (SqliteCommand cmd = Command("SELECT value FROM saves WHERE kind = $0 AND level = $1 AND scene = $2 AND key = $3", kind, level, scene, key))
        {
            object value = cmd.ExecuteScalar();
            // ExecuteScalar returns null when no row matches, so a missing key gives def.
            return value == null ? def : (string)value;
        }
    }

    void Set(string kind, int level, int scene, string key, string value)
    {
        // Any existing row with the same four key columns is replaced, so each key holds one
        // value.
        Execute("INSERT OR REPLACE INTO saves (kind, level, scene, key, value) VALUES ($0, $1, $2, $3, $4)", kind, level, scene, key, value);
    }

    public string GetOtherInfo(string key, string def, int level, int scene)
    {
        return Get("other", level, scene, key, def);
    }

    public void SetOtherInfo(string key, string value, int level, int scene)
    {
        Set("other", level, scene, key, value);
    }

    /// <summary>
    /// state 1: the puzzle with this id is solved; 0: not.
    /// </summary>
    public void SaveOverGuiZi(int level, int scene, int id, int state)
    {
        Set("over", level, scene, id.ToString(), state.ToString());
    }

    public int GetOverGuiZi(int level, int scene, int id)
    {
        // Gives 0 when no row exists. A stored value that is not an integer makes int.Parse throw.
        return int.Parse(Get("over", level, scene, id.ToString(), "0"));
    }

    public bool GetPutItemState(string key, int level, int scene)
    {
        return Get("put", level, scene, key, "0") == "1";
    }

    public void ChangePutItemState(string key, int level, int scene, bool state)
    {
        Set("put", level, scene, key, state ? "1" : "0");
    }

    public string GetPutItemState_canGet(string key, int level, int scene, string def)
    {
        return Get("canGet", level, scene, key, def);
    }

    public void ChangePutItemState_canGet(string key, int level, int scene, string value)
    {
        Set("canGet", level, scene, key, value);
    }

    /// <summary>
    /// Whether the item is held in that level (scene 0).
    /// </summary>
    public void ChangeGetItemState(string name, int level, bool state)
    {
        // Items are per level rather than per scene, so scene is always 0 here and GetInventory
        // does not filter on it.
        Set("item", level, 0, name, state ? "1" : "0");
    }

    /// <summary>
    /// The names held in the current level, in the order they were got.
    /// </summary>
    public ArrayList GetInventory()
    {
        ArrayList list = new ArrayList();
        // Only rows whose value is "1" are listed, in rowid order. Because INSERT OR REPLACE
        // deletes and reinserts the row, setting an item again moves it to the end.
        using (SqliteCommand cmd = Command("SELECT key FROM saves WHERE kind = 'item' AND level = $0 AND value = '1' ORDER BY rowid", GameManager.cur_level))
        using (SqliteDataReader reader = cmd.ExecuteReader())
        {
            while (reader.Read())
            {
                list.Add(reader.GetString(0));
            }
        }
        return list;
    }

    public void DeleteAll()
    {
        // Removes every kind for every level, but the table itself remains.
        Execute("DELETE FROM saves");
    }
}
