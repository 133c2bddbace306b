using System.Collections.Generic;

/// <summary>
/// The values of the current run by GameData key; a key nothing has set reads 0.
/// </summary>
public static class UGameDataManager
{
    private static Dictionary<string, int> s_values = new Dictionary<string, int>();

    public static int getVali(string key)
    {
        int value;
        return s_values.TryGetValue(key, out value) ? value : 0;
    }

    public static void setVal(string key, int value)
    {
        s_values[key] = value;
    }

    /// <summary>
    /// Adds to the run's value of key; subKey is what kind it is (PickUp_Id: the PickUpType), all kinds counting
    /// into the one value.
    /// </summary>
    public static void addVal(string key, int subKey, int value)
    {
        s_values[key] = getVali(key) + value;
    }
}
