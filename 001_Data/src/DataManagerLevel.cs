/// <summary>
/// 关卡表的管理类
/// </summary>
public static class DataManagerLevel
{
    /// <summary>
    /// Saved count of levels opened by the SDK; the map opens levels up to it.
    /// </summary>
    public const string c_keyLevelTo = "DataManagerLevelTo";

    public static void setLevelTo(int levelTo)
    {
        if (UPlayerUtils.GetInt(c_keyLevelTo, 0) < levelTo)
        {
            UPlayerUtils.Save(c_keyLevelTo, levelTo);
        }
    }
}
