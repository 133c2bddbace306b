/*
 * Serves the simulate-pet config rows, which init loads once through UDataManager.Find and caches
 * in a static list; every lookup method calls init first and then scans that list linearly.
 * getPetNext and getPetPre step through the list by position, so the order of the loaded rows
 * decides which rows are neighbours. Player progress (pieces, hatching state) is read from
 * UPlayerUtils under keys built from the pet id. The ByLevel helpers compute stats from config
 * fields alone.
 */
using System;
using System.Collections.Generic;

public static class DataManagerPet
{
    /// <summary>
    /// Null until the first init call; init never reassigns it after that.
    /// </summary>
    private static List<UDatasimulatePetConfig> list = null;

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
            list = UDataManager.Find<UDatasimulatePetConfig>("", "");
        }
    }

    /// <summary>
    /// 传一个id获得当前数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDatasimulatePetConfig getDataByID(int id)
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
    /// 找到下一个
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static UDatasimulatePetConfig getPetNext(this UDatasimulatePetConfig pet)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            // Matches by reference, so pet must be an instance taken from this list, for example
            // from getDataByID; an equal copy finds nothing and gives null.
            if (list[i] == pet)
            {
                if (i + 1 < list.Count)
                {
                    return list[i + 1];
                }
                else
                {
                    return null;
                }
            }
        }
        return null;
    }

    public static UDatasimulatePetConfig getPetPre(this UDatasimulatePetConfig pet)
    {
        init();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == pet)
            {
                // Null here means pet is the first row, while the null at the end means pet was
                // not in the list.
                if (i - 1 < 0)
                {
                    return null;
                }
                else
                {
                    return list[i - 1];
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
    public static List<UDatasimulatePetConfig> getDataByCondition(Func<UDatasimulatePetConfig, bool> iter)
    {
        init();
        List<UDatasimulatePetConfig> temps = new List<UDatasimulatePetConfig>();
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
        // Needs at least one loaded row, because the list indexer throws on an empty list.
        return list[0].id;
    }
    /// <summary>
    /// 获得当前宠蛋碎片
    /// </summary>
    /// <param name="pet"></param>
    /// <returns>The current piece count.</returns>
    public static int getCurrentPieceCount(this UDatasimulatePetConfig pet)
    {
        init();
        // Stored per pet under the id followed by "piece", with 0 passed as the fallback;
        // isGetPieces reads the same key.
        return UPlayerUtils.GetInt(pet.id + "piece", 0);
    }
    /// <summary>
    /// 当前蛋属性是否全满
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static bool isGetPieces(this UDatasimulatePetConfig pet)
    {
        init();
        // True once the stored count reaches or passes pet.piece, so 7 stored against a piece of 5
        // still counts as full.
        return UPlayerUtils.GetInt(pet.id + "piece", 0) >= pet.piece;
    }
    /// <summary>
    /// 判断是否已经孵化
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static bool isFinishBorn(this UDatasimulatePetConfig pet)
    {
        init();
        return UPlayerUtils.GetInt(pet.id.ToString() + PetCondition.已孵化, 0) > 0;
    }

    /// <summary>
    /// 判断是否已经开始孵化
    /// </summary>
    /// <param name="pet"></param>
    /// <returns></returns>
    public static bool isBorning(this UDatasimulatePetConfig pet)
    {
        init();
        return UPlayerUtils.GetInt(pet.id.ToString() + PetCondition.孵化中, 0) > 0;
    }

    /// <summary>
    /// 根据当前的等级获得增益
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int getAbilityByLevel(this UDatasimulatePetConfig pet, int level)
    {
        // Linear growth from level 1: ability 10 with abilityInc 3 gives 10 at level 1 and 10 +
        // 3*3 = 19 at level 4. The coin and bonus helpers follow the same pattern, and none of
        // them needs init.
        return pet.ability + (level - 1) * pet.abilityInc;
    }
    /// <summary>
    /// 根据等级获得金币增益
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int getcoinsBuffByLevel(this UDatasimulatePetConfig pet, int level)
    {
        return pet.coinBuff + (level - 1) * pet.coinBuffInc;
    }
    /// <summary>
    /// 根据等级获得特殊增益
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int getbounsBuffByLevel(this UDatasimulatePetConfig pet, int level)
    {
        return pet.bonusBuff + (level - 1) * pet.bonusBuffInc;
    }
}
