/*
 * On first use, builds one bundle per role row linking the role to its equipment list, mount and
 * wing, which it draws from DataManagerEquip, DataManagerMount and DataManagerWing. It also caches
 * the role buff table. Role lookups scan the bundles, and the equipment helpers use
 * DataManager.isGet to choose the current and next pieces. Buff levels are saved per player
 * through UPlayerUtils under the role name followed by the buff id. The buff config extensions
 * parse per-level values from comma-separated strings.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 人物的管理类
/// </summary>
public static class DataManagerRole
{
    /// <summary>
    /// 一个完整的数据包
    /// </summary>
    class DataRole
    {
        public UDataRole role;
        public List<UDataEquip> equips;
        public UDataMountConfig mount;
        public UDataWingsConfig wing;
        public List<UDataFitLevelConfig> fitLevels;
        public List<UDataRoleBuffConfig> roleBuffs;
        public DataRole(UDataRole role)
        {
            this.role = role;
            equips = new List<UDataEquip>();
            fitLevels = new List<UDataFitLevelConfig>();
            roleBuffs = new List<UDataRoleBuffConfig>();
        }
    }

    private static List<DataRole> list = null;
    /// <summary>
    /// init loads and checks this on its own, separately from list, so it gets filled even when
    /// list already exists.
    /// </summary>
    private static List<UDataRoleBuffConfig> roleBuffList = null;
    /// <summary>
    /// 属性提升价格
    /// </summary>
    /// <param name="data"></param>
    /// <param name="curLevel"></param>
    /// <param name="costCount"></param>
    /// <returns></returns>
    public static UDataItem GetUpgradeCost(this UDataRoleBuffConfig data, int curLevel, out int costCount)
    {
        // cost holds one entry per level, 1-based, each shaped as itemId_count. For example,
        // "101_5,101_10" at curLevel 2 selects "101_10", sets costCount to 10 and looks up item
        // 101. A level below 1 or past the last entry makes the array index throw.
        string cost = data.cost.Split(',')[curLevel - 1];
        string[] tempStr = cost.Split('_');
        costCount = int.Parse(tempStr[1]);
        return DataManagerItem.getDataByID(int.Parse(tempStr[0]));
    }
    /// <summary>
    /// 属性增益
    /// </summary>
    /// <param name="data"></param>
    /// <param name="curLevel"></param>
    /// <returns></returns>
    public static int GetBuffByLevel(this UDataRoleBuffConfig data, int curLevel)
    {
        // addCount uses the same 1-based, per-level layout as cost, so "5,10,20" at curLevel 3
        // gives 20.
        return int.Parse(data.addCount.Split(',')[curLevel - 1]);
    }

    public static UDataRoleBuffConfig GetRoleBuffDataById(int id)
    {
        init();
        for (int i = 0; i < roleBuffList.Count; i++)
        {
            if (roleBuffList[i].id == id)
            {
                return roleBuffList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 属性提升
    /// </summary>
    /// <param name="data"></param>
    /// <param name="buffId"></param>
    public static void AddBuffLevel(this UDataRole data, int buffId)
    {
        // Increments the raw stored level, which excludes the origin level and has no cap;
        // GetBuffLevel adds the origin and applies the cap when reading. With nothing saved, the
        // raw value reads as 1, so the first call stores 2.
        UPlayerUtils.Save(data.name + buffId, data.GetBuffLevelWithoutOrigin(buffId) + 1);
    }
    public static int GetBuffLevel(this UDataRole data, int buffId)
    {
        int buffLevel;
        switch (buffId)
        {
            case (int)ItemIDCustom.BonusId://经验加成
                // Stored value (1 when unsaved) plus the role's origin level, clamped to its
                // maximum: stored 3 with origin 2 and max 4 gives 5, clamped to 4. The coin and HP
                // cases repeat this with their own fields, and any other buffId returns -1.
                buffLevel = UPlayerUtils.GetInt(data.name + buffId, 1) + data.bonusOriginLevel;
                buffLevel = buffLevel > data.bonusMaxLevel ? data.bonusMaxLevel : buffLevel;
                return buffLevel;
            case (int)ItemIDCustom.CoinsId://金币加成
                buffLevel = UPlayerUtils.GetInt(data.name + buffId, 1) + data.coinOriginLevel;
                buffLevel = buffLevel > data.coinMaxLevel ? data.coinMaxLevel : buffLevel;
                return buffLevel;
            case (int)ItemIDCustom.HPId://血量加成
                buffLevel = UPlayerUtils.GetInt(data.name + buffId, 1) + data.hpOriginLevel;
                buffLevel = buffLevel > data.hpMaxLevel ? data.hpMaxLevel : buffLevel;
                return buffLevel;
            default:
                return -1;
        }
    }

    public static int GetBuffLevelWithoutOrigin(this UDataRole data, int buffId)
    {
        return UPlayerUtils.GetInt(data.name + buffId, 1);
    }

    /// <summary>
    /// 获得id初始值
    /// </summary>
    /// <returns></returns>
    public static int getIDStart()
    {
        init();
        return list[0].role.id;
    }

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
            // Each bundle's equips are the DataManagerEquip rows whose getRole returns this exact
            // role instance, and mount and wing are resolved from the ids in the role row. These
            // calls trigger the other managers' own loading.
            list = new List<DataRole>() { };
            List<UDataRole> temps = UDataManager.Find<UDataRole>();
            for (int i = 0; i < temps.Count; i++)
            {
                DataRole role = new DataRole(temps[i]);
                // role is declared inside the loop, so each lambda captures its own bundle.
                role.equips = DataManagerEquip.getDataByCondition(equip => equip.getRole() == role.role);
                role.mount = DataManagerMount.getDataByID(temps[i].mount);
                role.wing = DataManagerWing.getDataByID(temps[i].wings);
                list.Add(role);
            }
        }
        if (roleBuffList == null)
        {
            roleBuffList = UDataManager.Find<UDataRoleBuffConfig>();
        }
    }

    /// <summary>
    /// 获得翅膀
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public static UDataWingsConfig getWing(this UDataRole role)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            // getWing and getMount match the role by reference, while getEquips matches by id.
            if (list[i].role == role)
            {
                return list[i].wing;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得骑宠数据
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public static UDataMountConfig getMount(this UDataRole role)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].role == role)
            {
                return list[i].mount;
            }
        }
        return null;
    }

    /// <summary>
    /// 传一个id获得当前数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataRole getDataByID(int id)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].role.id == id)
            {
                return list[i].role;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据条件在后去相应的数据  如果出现重复的数据是不会添加的 效率比较慢 只会获取一个
    /// </summary>
    /// <param name="iter"></param>
    /// <returns></returns>
    public static List<UDataRole> getDatasByCondition(Func<UDataRole, bool> iter)
    {
        init();
        List<UDataRole> temps = new List<UDataRole>();
        for (int i = 0; i < list.Count; i++)
        {
            if (iter(list[i].role))
            {
                temps.Add(list[i].role);
            }
        }
        return temps;
    }

    /// <summary>
    /// 获得装备列表
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public static List<UDataEquip> getEquips(this UDataRole role)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (role.id == list[i].role.id)
            {
                return list[i].equips;
            }
        }
        // A role that is not found gets a new empty list instead of null. A found role gets the
        // cached list itself, so changes to that list persist.
        return new List<UDataEquip>();
    }

    /// <summary>
    /// 获得当前身上最新装备
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public static UDataEquip getEquipCurrent(this UDataRole role)
    {
        init();
        List<UDataEquip> temps = getEquips(role);
        // Scans from the end and returns the obtained equip with the highest index. If the
        // obtained equips are not contiguous, say 0 and 2 but not 1, this gives index 2 while
        // getEquipmentNext gives index 1.
        for (int j = temps.Count - 1; j >= 0; j--)
        {
            if (DataManager.isGet(temps[j]))
                return temps[j];
        }
        return null;
    }

    /// <summary>
    /// 获得当前身上最新装备的index
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public static int getEquipCurrentIndex(this UDataRole role)
    {
        init();
        List<UDataEquip> temps = getEquips(role);
        for (int j = temps.Count - 1; j >= 0; j--)
        {
            if (DataManager.isGet(temps[j]))
                return j;
        }
        return -1;
    }

    /// <summary>
    /// 获得当前装备下一级装备
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public static UDataEquip getEquipmentNext(this UDataRole role)
    {
        init();
        List<UDataEquip> temps = getEquips(role);
        // Returns the first equip not yet obtained, scanning from the start; null when all are
        // obtained or the list is empty.
        for (int j = 0; j < temps.Count; j++)
        {
            if (!DataManager.isGet(temps[j]))
                return temps[j];
        }
        return null;
    }

    /// <summary>
    /// 获得该人物的带来的血量
    /// </summary>
    /// <param name="role"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int getHPByLevel(this UDataRole role, int level)
    {
        init();
        // Both parameters are ignored, and the value depends only on DataManagerFitness.
        return DataManagerFitness.GetLevelDataByLvel(DataManagerFitness.GetFitnessLevel(301)).maxPhysical;
    }

    /// <summary>
    /// 获得该人物带来的攻击力
    /// </summary>
    /// <param name="role"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static float getAttackByLevel(this UDataRole role, int level)
    {
        init();
        return 1;
    }

    /// <summary>
    /// 获得该人物带来的防御力
    /// </summary>
    /// <param name="role"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static float getDefenseByLevel(this UDataRole role, int level)
    {
        init();
        return 1;
    }
}
