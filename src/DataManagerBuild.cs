/*
 * Groups every UDatabuildConfig row, in load order, into consecutive chunks of three that stand
 * for one building's three grades. The grouping happens lazily, and the result is cached in a
 * static list. Lookups scan the chunks for the building that holds a given config, then pick a
 * grade from it by its pinji value, by ownership, or by predicate. GetProduceTime is plain
 * arithmetic on a single config.
 */
using UnityEngine;
using UTools;
using System.Collections.Generic;

public static class DataManagerBuild
{
    public class DataBuildConfig
    {
        /// <summary>
        /// Chunk size, so each DataBuildConfig holds at most three configs.
        /// </summary>
        public const int c_count = 3;

        public List<UDatabuildConfig> builds;

        public DataBuildConfig()
        {
            builds = new List<UDatabuildConfig>();
        }

        public bool isFull()
        {
            return builds.Count >= DataBuildConfig.c_count;
        }

        public void AddData(UDatabuildConfig data)
        {
            builds.Add(data);
        }
    }

    /// <summary>
    /// One entry per building, in row order; this stays null until the first init call.
    /// </summary>
    public static List<DataBuildConfig> list;

    static void init()
    {
        if (list == null)
        {
            // 初始化
            list = new List<DataBuildConfig>();

            List<UDatabuildConfig> copyList = UDataManager.Find<UDatabuildConfig>("", "");
            // 把所有的数据转化为每个建筑分3个不同星级的
            DataBuildConfig dc = null;
            // Grouping goes by position only, so the rows must be ordered building by building.
            // For example, 7 rows give chunks [0..2], [3..5] and [6], and the last chunk can be
            // partial.
            for (int index = 0; index < copyList.Count; index++)
            {
                if (dc == null)
                {
                    dc = new DataBuildConfig();
                    list.Add(dc);
                }
                // 添加数据
                dc.AddData(copyList[index]);
                // 是否已经填满
                if (dc.isFull())
                {
                    dc = null;
                }
            }
        }
    }

    public static int getIDStart()
    {
        init();
        // Returns the first grade of the first building, and needs at least one row.
        return list[0].builds[0].id;
    }


    public static int getCount()
    {
        init();
        return list.Count;
    }

    public static UDatabuildConfig getDataByID(int id)
    {
        init();
        for (int index = 0; index < list.Count; index++)
        {
            for (int j = 0; j < list[index].builds.Count; j++)
            {
                if (list[index].builds[j].id == id)
                {
                    return list[index].builds[j];
                }
            }
        }
        return null;
    }
    // 通过index得到data
    public static UDatabuildConfig GetDataByIndex(this UDatabuildConfig data, int index)
    {
        var ndc = data.GetDataBuildConfigCurrent();
        if (ndc != null)
        {
            for (int i = 0; i < ndc.builds.Count; i++)
            {
                // The index is matched against the pinji field, not the position within the chunk.
                if (ndc.builds[i].pinji == index)
                {
                    return ndc.builds[i];
                }
            }
        }
        return null;
    }

    public static DataBuildConfig GetDataBuildConfigCurrent(this UDatabuildConfig data)
    {
        init();
        for (int index = 0; index < list.Count; index++)
        {
            for (int j = 0; j < list[index].builds.Count; j++)
            {
                if (list[index].builds[j].id == data.id)
                {
                    return list[index];
                }
            }
        }
        return null;
    }

    public static List<UDatabuildConfig> getDataByCondition(System.Func<UDatabuildConfig, bool> iter)
    {
        init();
        List<UDatabuildConfig> copyList = new List<UDatabuildConfig>();
        for (int index = 0; index < list.Count; index++)
        {
            for (int j = 0; j < list[index].builds.Count; j++)
            {
                if (iter(list[index].builds[j]))
                {
                    copyList.Add(list[index].builds[j]);
                }
            }
        }
        return copyList;
    }

    /// <summary>
    /// 获取当前激活的 比如默认三个建筑 如果三个都全未满足,那么获得第0个建筑
    /// </summary>
    /// <returns></returns>
    public static UDatabuildConfig getBuildCurrent(this UDatabuildConfig data)
    {
        init();
        for (int index = 0; index < list.Count; index++)
        {
            for (int j = 0; j < list[index].builds.Count; j++)
            {
                if (data.id == list[index].builds[j].id)
                {
                    // The scan runs from the last grade down to 1, and grade 0 is the fallback
                    // whether or not it is owned. For example, if grades 0 and 1 of three are
                    // owned, grade 1 is returned.
                    for (int h = list[index].builds.Count - 1; h > 0; h--)
                    {
                        if (list[index].builds[h].isGet())
                        {
                            return list[index].builds[h];
                        }  
                    }
                    return list[index].builds[0];
                }
            }
        }
        return null;
    }

    public static float GetProduceTime(this UDatabuildConfig data,int level)
    {
        // Production time shrinks linearly with level and is not clamped. For example, ProduceTime
        // 60 and ProduceTimeInc 5 at level 3 give 60 - 2*5 = 50, while level 1 gives the base 60.
        return data.ProduceTime - (level-1)*data.ProduceTimeInc;
    }
}
