using System.Collections.Generic;

/// <summary>
/// Base of every table row: the id, name and row type that the data manager fills in, and the
/// key-to-text values each row registers in InitValues.
/// </summary>
public abstract class UDataBase
{
    protected const string _ID = "id";
    protected const string _Name = "name";

    public int id { get; set; }
    public string name { get; set; }
    /// <summary>
    /// The row class's name, which is a UDataType member name; set by UDataManager when it loads
    /// the row.
    /// </summary>
    public string dataType { get; internal set; }

    internal Dictionary<string, string> values = new Dictionary<string, string>();

    public abstract void InitValues();

    protected void AddValue(string key, string value)
    {
        values[key] = value;
    }

    /// <summary>
    /// Parses a comma-separated id list such as "2001,2002"; null or empty gives an empty array.
    /// </summary>
    protected int[] ParseToIntArray(string text)
    {
        if (string.IsNullOrEmpty(text)) return new int[0];
        string[] parts = text.Split(',');
        int[] result = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            int.TryParse(parts[i], out result[i]);
        }
        return result;
    }
}
