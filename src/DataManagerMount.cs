using System;
using System.Collections.Generic;

/// <summary>
/// 坐骑的管理类: the attack, defense and HP levels of each mount are saved per id, each capped at
/// the mount's levelMax.
/// </summary>
public static class DataManagerMount
{
    private static List<UDataMountConfig> list = null;

    /// <summary>
    /// 属性
    /// </summary>
    public enum TypeProperty
    {
        MountAttackLevel,
        MountDefenseLevel,
        MountHPLevel,
    }

    private static void init()
    {
        if (list == null)
        {
            list = UDataManager.Find<UDataMountConfig>();
        }
    }

    public static UDataMountConfig getDataByID(int id)
    {
        init();
        return list.Find(data => data.id == id);
    }

    public static List<UDataMountConfig> getDataByCondition(Func<UDataMountConfig, bool> iter)
    {
        init();
        return list.FindAll(data => iter(data));
    }

    /// <summary>
    /// Saved under "DataManager" + the property + the mount id, 0 when unsaved.
    /// </summary>
    public static int getProperty(this UDataMountConfig data, TypeProperty type)
    {
        return UPlayerUtils.GetInt("DataManager" + type + data.id, 0);
    }

    public static void addProperty(this UDataMountConfig data, TypeProperty type, int addValue)
    {
        UPlayerUtils.Save("DataManager" + type + data.id, Math.Min(getProperty(data, type) + addValue, GetPropertyMaxValue(data, type)));
    }

    public static int GetPropertyMaxValue(UDataMountConfig data, TypeProperty type)
    {
        return data.levelMax;
    }

    public static bool IsMaxLevelMountAll(UDataMountConfig data)
    {
        foreach (TypeProperty type in Enum.GetValues(typeof(TypeProperty)))
        {
            if (getProperty(data, type) < GetPropertyMaxValue(data, type)) return false;
        }
        return true;
    }
}
