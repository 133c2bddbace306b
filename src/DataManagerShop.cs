/*
 * Caches the shop table from UDataManager.Find on first use, and each method calls init before
 * answering count, first-id, id or predicate lookups by a linear scan of that list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 商店表的管理类
/// </summary>
public static class DataManagerShop
{

    private static List<UDataShop> list = null;

    /// <summary>
    /// 获得数量
    /// </summary>
    /// <returns></returns>
    public static int getCount()
    {
        init();
        return list.Count;
    }

    private static void init()
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataShop>();
        }
    }

    /// <summary>
    /// 获得id初始值
    /// </summary>
    /// <returns></returns>
    public static int getIDStart()
    {
        init();
        // Needs at least one loaded row, because the indexer throws on an empty list.
        return list[0].id;
    }

    /// <summary>
    /// 传一个id获得当前数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataShop getDataByID(int id)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据条件在后去相应的数据  如果出现重复的数据是不会添加的 效率比较慢 只会获取一个
    /// </summary>
    /// <param name="iter"></param>
    /// <returns></returns>
    public static List<UDataShop> getDataByCondition(Func<UDataShop, bool> iter)
    {
        init();
        // Builds a new list on each call with the matches in table order, running the predicate
        // once per row.
        List<UDataShop> temps = new List<UDataShop>();
        for (int i = 0; i < list.Count; i++)
        {
            if (iter(list[i]))
            {
                temps.Add(list[i]);
            }
        }
        return temps;
    }
}
