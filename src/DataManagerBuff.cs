/*
 * Loads every UDataBuff from UDataManager once, on first use, into a static list, then serves
 * queries by id, by predicate and for the first id. Each public method calls init before reading,
 * so the list is filled before it is used.
 */
using UnityEngine;
using UTools;
using System.Collections.Generic;

public static class DataManagerBuff
{
    static List<UDataBuff> list = null;

    public static int getCount()
    {
        init();
        return list.Count;
    }

    static void init()
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataBuff>("", "");
        }
    }

    public static UDataBuff getDataByID(int id)
    {
        init();
        for (int index = 0; index < list.Count; index++)
        {
            if (list[index].id == id)
            {
                return list[index];
            }
        }
        return null;
    }

    public static List<UDataBuff> getDataByCondition(System.Func<UDataBuff, bool> iter)
    {
        init();
        var copyList = new List<UDataBuff>();
        for (int index = 0; index < list.Count; index++)
        {
            // The caller's predicate sees each buff in load order, and matches go into a new list,
            // so the cached list is not exposed.
            if (iter(list[index]))
            {
                copyList.Add(list[index]);
            }
        }
        return copyList;
    }

    public static int getIDStart()
    {
        init();
        // This needs at least one buff: with an empty list, indexing [0] throws
        // ArgumentOutOfRangeException.
        return list[0].id;
    }
}
