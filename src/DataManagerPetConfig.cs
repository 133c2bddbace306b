/*
 * Groups pet config rows into evolution chains of three slots, filled in load order and placed by
 * each row's evolution value, and caches those chains on first use. Every public lookup calls init
 * first and then scans chain by chain and slot by slot. DataPetConfig.getPet uses
 * DataManager.isGet to pick which stage counts as current. So getPetCurrent, getPetNext and
 * getPetPre return unlocked stages rather than the row that was passed in. The attack and defense
 * helpers use only the row's own fields.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 宠物的管理类 因为使用了unitydataedit所以只能使用数组对他们进行管理
/// </summary>
public static class DataManagerPetConfig
{

    /// <summary>
    /// key代表是否是第几等级 从0开始
    /// </summary>
    class DataPetConfig
    {
        /// <summary>
        /// 最大三个进化阶段
        /// </summary>
        public List<UDataPetConfig> pet;
        /// <summary>
        /// Sets how many null slots the constructor creates, and so how many addData calls close a
        /// chain.
        /// </summary>
        public int c_count = 3;
        /// <summary>
        /// 返回当前已经解锁的数据
        /// </summary>
        /// <returns></returns>
        public UDataPetConfig getPet()
        {
            // Walks down from the last slot and stops before slot 0, returning the highest
            // non-null stage that DataManager.isGet reports. Otherwise it returns slot 0 without
            // any check, and that slot can be null if no row filled it.
            for (int i = pet.Count - 1; i >= 1; i--)
            {
                if (pet[i] != null && DataManager.isGet(pet[i]))
                    return pet[i];
            }
            return pet[0];
        }
        /// <summary>
        /// Counts addData calls, not distinct slots. Two rows with the same evolution overwrite one
        /// slot but still count twice, so a chain always closes after three rows.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index">数据不能覆盖</param>
        public void addData(UDataPetConfig data, int index)
        {
            count++;
            pet[index] = data;
        }
        /// <summary>
        /// 判断数据是否添加完成
        /// </summary>
        /// <returns></returns>
        public bool isFull()
        {
            return count >= pet.Count;
        }
        /// <summary>
        /// Pre-fills the list with nulls so addData can assign by index; pet[index] would throw on
        /// an empty list.
        /// </summary>
        public DataPetConfig()
        {
            pet = new List<UDataPetConfig>();
            for (int i = 0; i < c_count; i++)
            {
                pet.Add(null);
            }
        }
    }

    private static List<DataPetConfig> list = null;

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
            list = new List<DataPetConfig>();
            List<UDataPetConfig> temp = UDataManager.Find<UDataPetConfig>();
            DataPetConfig data = null;
            // Rows are consumed in load order, and a new chain starts once the previous one has
            // taken three rows. For example, rows with evolution 1,2,3,1,2 give one full chain and
            // a second chain holding only slots 0 and 1. An evolution outside 1 to 3 makes the
            // indexer in addData throw.
            for (int i = 0; i < temp.Count; i++)
            {
                if (data == null)
                {
                    data = new DataPetConfig();
                    list.Add(data);
                }
                // Slots a short last group never fills stay null; the scans below skip them.
                data.addData(temp[i], temp[i].evolution - 1);
                if (data.isFull())
                {
                    data = null;
                }
            }
        }
    }

    /// <summary>
    /// 获得宠物当前应该对应对应的宠物文件
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static UDataPetConfig getPetCurrent(this UDataPetConfig pet)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].pet.Count; j++)
            {
                // Matches by id, unlike getPetNext and getPetPre, which compare references, so any
                // row carrying the same id finds its chain.
                if (list[i].pet[j] != null && list[i].pet[j].id == pet.id)
                {
                    return list[i].getPet();
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 返回某个宠物对应进化阶段的宠物
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="evolution"></param>
    /// <returns></returns>
    public static UDataPetConfig getPetByEvolution(this UDataPetConfig pet, int evolution)
    {
        init();
        // evolution is 1-based, so 1 maps to slot 0. A value of 0 or less returns null here, a
        // value above the slot count returns null below, and an unfilled slot also gives null.
        evolution--;
        if (evolution < 0)
            return null;
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].pet.Count; j++)
            {
                if (list[i].pet[j] != null && list[i].pet[j].id == pet.id)
                {
                    if (evolution >= list[i].pet.Count)
                    {
                        return null;
                    }
                    else
                    {
                        return list[i].pet[evolution];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 找到下一个宠物 返回null则代表找不到
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static UDataPetConfig getPetNext(this UDataPetConfig pet)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].pet.Count; j++)
            {
                // Matches by reference and returns the neighbouring chain's unlocked stage, which
                // may be a different evolution stage from pet. Null comes back both at the last
                // chain and when pet is not found.
                if (list[i].pet[j] == pet)
                {
                    if (i + 1 < list.Count)
                    {
                        return list[i + 1].getPet();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 找到上一个宠物
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static UDataPetConfig getPetPre(this UDataPetConfig pet)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].pet.Count; j++)
            {
                if (list[i].pet[j] == pet)
                {
                    if (i - 1 < 0)
                    {
                        return null;
                    }
                    else
                    {
                        return list[i - 1].getPet();
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 传一个id获得当前数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataPetConfig getDataByID(int id)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].pet.Count; j++)
            {
                if (list[i].pet[j] != null && list[i].pet[j].id == id)
                {
                    return list[i].pet[j];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 根据条件在后去相应的数据  如果出现重复的数据是不会添加的 效率比较慢 只会获取一个
    /// </summary>
    /// <param name="iter"></param>
    /// <returns></returns>
    public static List<UDataPetConfig> getDataByCondition(Func<UDataPetConfig, bool> iter)
    {
        init();
        List<UDataPetConfig> temps = new List<UDataPetConfig>();
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].pet.Count; j++)
            {
                if (list[i].pet[j] != null && iter(list[i].pet[j]))
                {
                    temps.Add(list[i].pet[j]);
                }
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
        // Needs at least one chain with slot 0 filled; otherwise the indexer or the id access
        // throws.
        return list[0].pet[0].id;
    }

    /// <summary>
    /// 根据当前宠物的等级获得攻击力
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int getAttackByLevel(this UDataPetConfig pet, int level)
    {
        // Linear in level: attack 20 with attackInc 5 gives 20 at level 1 and 35 at level 4.
        // getDefenseByLevel does the same with defence and defenceInc, and neither needs init.
        return pet.attack + (level - 1) * pet.attackInc;
    }
    /// <summary>
    /// 根据当前宠物的等级获得防御力
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int getDefenseByLevel(this UDataPetConfig pet, int level)
    {
        return pet.defence + (level - 1) * pet.defenceInc;
    }
}
