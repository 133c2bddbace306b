/*
 * Thin pass-throughs to PlayerPrefs: a read returns the given default when the key is absent, and
 * Save only sets the value, leaving writing to disk to PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Saved player values, kept in PlayerPrefs.
/// </summary>
public static class UPlayerUtils
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void Save(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
}
