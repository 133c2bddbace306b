/// <summary>
/// The maker's log under its other framework name: the same lines as DortanorLog.
/// </summary>
public static class HowinLog
{
    public static void Log(params object[] values)
    {
        DortanorLog.Log(values);
    }

    public static void Error(params object[] values)
    {
        DortanorLog.Error(string.Join(" ", values));
    }
}
