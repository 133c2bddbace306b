using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 技能的管理类
/// </summary>
public static class DataManagerSkill
{
    /// <summary>
    /// Skill rows, loaded lazily once.
    /// </summary>
    private static List<UDataSkill> list = null;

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
            list = UDataManager.Find<UDataSkill>();
        }
    }

    /// <summary>
    /// 传一个id获得当前数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataSkill getDataByID(int id)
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
    /// 获取技能当前等级的cd
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static float GetCDTimeByLevel(this UDataSkill skill, int level)
    {
        // cd holds one comma-separated value per level, indexed from 1. For example, "5,4.5,4" at
        // level 2 gives 4.5, whatever the device's culture.
        return float.Parse(skill.cd.Split(',')[level - 1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 获取技能等级持续时间
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static float GetDurationByLevel(this UDataSkill skill, int level)
    {
        // Same layout as cd. A level beyond the list throws.
        return float.Parse(skill.durationStr.Split(',')[level - 1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 获取技能当前等级有效个数
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int GetSkillCountByLevel(this UDataSkill skill, int level)
    {
        // One integer per level. A decimal entry makes Parse throw.
        return int.Parse(skill.countStr.Split(',')[level - 1]);
    }
    /// <summary>
    /// 获取技能当前等级有效距离
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static float GetDistanceByLevel(this UDataSkill skill, int level)
    {
        return float.Parse(skill.distanceStr.Split(',')[level - 1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 获取技能当前等级伤害
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static float GetHurtByLevel(this UDataSkill skill, int level)
    {
        return float.Parse(skill.hurtStr.Split(',')[level - 1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 根据条件在后去相应的数据  如果出现重复的数据是不会添加的 效率比较慢 只会获取一个
    /// </summary>
    /// <param name="iter"></param>
    /// <returns></returns>
    public static List<UDataSkill> getDataByCondition(Func<UDataSkill, bool> iter)
    {
        init();
        List<UDataSkill> temps = new List<UDataSkill>();
        for (int i = 0; i < list.Count; i++)
        {
            if (iter(list[i]))
            {
                temps.Add(list[i]);
            }
        }
        return temps;
    }

    /// <summary>
    /// 获得id初始值
    /// </summary>
    /// <returns></returns>
    public static int getIDStart()
    {
        init();
        // An empty table throws.
        return list[0].id;
    }
}
