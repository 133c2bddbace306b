/*
 * Loads the item table from UDataManager on first use, keeps it cached, and answers lookups by id
 * or by a caller's predicate over the cached list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 道具表的管理类
/// </summary>
public static class DataManagerItem
{
    private static List<UDataItem> list = null;

    private static void init()
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataItem>();
        }
    }

    public static UDataItem getDataByID(int id)
    {
        init();
        // Find returns the first row with that id, so any later row sharing the id is never
        // returned.
        return list.Find(data => data.id == id);
    }

    public static List<UDataItem> getDataByCondition(Func<UDataItem, bool> iter)
    {
        init();
        return list.FindAll(data => iter(data));
    }
}
