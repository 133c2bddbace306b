using System.Collections.Generic;

/// <summary>
/// 关卡表的管理类: star conditions are "a,b,c", one per star; star rewards are one list per star,
/// split by ',', of items "id_count" split by '#'.
/// </summary>
public static class DataManagerLevel
{
    private static List<UDataLevelConfig> list = null;

    public static UDataLevelConfig getDataByID(int id)
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataLevelConfig>();
        }
        return list.Find(data => data.id == id);
    }

    /// <summary>
    /// Id of level 1; level n has the id getIDStart() + n - 1.
    /// </summary>
    public static int getIDStart()
    {
        return UDataLevelConfig.MIN_ID;
    }

    public static List<int> getStarCondition(UDataLevelConfig data)
    {
        List<int> conditions = new List<int>();
        foreach (string condition in (data.starsCondition ?? "").Split(','))
        {
            if (condition.Length > 0) conditions.Add(int.Parse(condition));
        }
        return conditions;
    }

    /// <summary>
    /// Falling conditions are time limits.
    /// </summary>
    public static bool isTimeLimit(UDataLevelConfig data)
    {
        List<int> conditions = getStarCondition(data);
        return conditions.Count > 1 && conditions[0] > conditions[1];
    }

    /// <summary>
    /// Stars a result earns: the conditions it meets. Time limits are met at or under; rising
    /// conditions at or over.
    /// </summary>
    public static int getResultStarNum(UDataLevelConfig data, int resultNum)
    {
        bool timeLimit = isTimeLimit(data);
        int starNum = 0;
        foreach (int condition in getStarCondition(data))
        {
            if (timeLimit ? resultNum <= condition : resultNum >= condition) starNum++;
        }
        return starNum;
    }

    /// <summary>
    /// The reward items of each star; an item's value is its count.
    /// </summary>
    public static List<UDataItem>[] getStarReward(UDataLevelConfig data)
    {
        return System.Array.ConvertAll(data.starsReward.Split(','), star => VipHelp.changeStringToItems(star).ConvertAll(item => new UDataItem { id = item.id, value = item.Count }));
    }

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
