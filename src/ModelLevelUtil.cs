using System;

public static class ModelLevelUtil
{
    /// <summary>
    /// The stamina clock: the device's local time.
    /// </summary>
    public static DateTime GetNowTime()
    {
        return DateTime.Now;
    }
}
