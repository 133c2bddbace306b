using UnityEngine;

/// <summary>
/// The maker's log: a line of the values given, or an error.
/// </summary>
public static class DortanorLog
{
    public static void Log(params object[] values)
    {
        Debug.Log(string.Join(" ", values));
    }

    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
