/*
 * PrivilegeItem turns one config string into parallel lists of item species, counts and draw
 * chances, and logs an error for any chance list whose total is not 100. PrivilegeManage is a
 * lazily created singleton that loads every PrivilegeItem from the "privilegeattrs" config, runs
 * init on each and indexes them by ID. Initialize must run before getPrivilegeItem. It also keeps
 * one pending award, which UsePrivilege pays out as coins, diamonds and magnets and then zeroes.
 */
using UnityEngine;
using System.Collections.Generic;
using UTools;

public class PrivilegeItem
{
    public int ID = 0;
    /// <summary>
    /// Entries are separated by '#', and each entry holds species_number_free, then an optional
    /// coin and an optional diamond chance, split by '_'.
    /// </summary>
    public string infostring = "";
    //存储表面信息
    public List<int> m_itemSpecies = new List<int>();
    public List<int> m_itemNumbers = new List<int>();
    //免费奖励物品概率
    public List<float> m_itemProbabilityForFree = new List<float>();
    public List<float> m_itemProbabilityForCoin = new List<float>();
    public List<float> m_itemProbabilityForDiamond = new List<float>();

    /// <summary>
    /// Lists are appended to and never cleared, so each call adds the parsed values again.
    /// </summary>
    public void init()
    {
        if (!string.IsNullOrEmpty(infostring))
        {
            var items = infostring.Split('#');
            int tmpInt;
            float tmpFloat;
            foreach (var item in items)
            {
                // For example, "3_10_50_20" adds species 3, number 10, free chance 50 and coin
                // chance 20, with no diamond chance. An entry with fewer than three parts throws
                // IndexOutOfRangeException.
                var oneItem = item.Split('_');
                // A part that fails to parse is skipped, so the lists can fall out of step by
                // index.
                if (int.TryParse(oneItem[0], out tmpInt))
                {
                    m_itemSpecies.Add(tmpInt);
                }
                if (int.TryParse(oneItem[1], out tmpInt))
                {
                    m_itemNumbers.Add(tmpInt);
                }
                if (float.TryParse(oneItem[2], out tmpFloat))
                {
                    m_itemProbabilityForFree.Add(tmpFloat);
                }
                if (oneItem.Length > 3)
                {
                    if (float.TryParse(oneItem[3], out tmpFloat))
                    {
                        m_itemProbabilityForCoin.Add(tmpFloat);
                    }
                }
                if (oneItem.Length > 4)
                {
                    if (float.TryParse(oneItem[4], out tmpFloat))
                    {
                        m_itemProbabilityForDiamond.Add(tmpFloat);
                    }
                }
            }
            
            // The chances must add up to exactly 100 by float comparison. An empty coin or diamond
            // list sums to 0 and is logged as well.
            tmpFloat = 0;
            var tmpLength = m_itemProbabilityForFree.Count;
            for (int i = 0; i < tmpLength; i++)
            {
                tmpFloat += m_itemProbabilityForFree[i];
            }
            if (tmpFloat != 100)
            {
                DortanorLog.Error("ID==" + ID + "_免费奖励物品概率和为 == " + tmpFloat + "——————请修正");
            }

            tmpFloat = 0;
            tmpLength = m_itemProbabilityForCoin.Count;
            for (int i = 0; i < tmpLength; i++)
            {
                tmpFloat += m_itemProbabilityForCoin[i];
            }
            if (tmpFloat != 100)
            {
                DortanorLog.Error("ID==" + ID + "_金币奖励物品概率和为 == " + tmpFloat + "——————请修正");
            }

            tmpFloat = 0;
            tmpLength = m_itemProbabilityForDiamond.Count;
            for (int i = 0; i < tmpLength; i++)
            {
                tmpFloat += m_itemProbabilityForDiamond[i];
            }
            if (tmpFloat != 100)
            {
                DortanorLog.Error("ID==" + ID + "_钻石奖励物品概率和为 == " + tmpFloat + "——————请修正");
            }
        }
    }

}

public class PrivilegeManage
{
    const string c_privilege_attrs_filename = "privilegeattrs";

    private Dictionary<int, PrivilegeItem> m_dicPrivilege = new Dictionary<int, PrivilegeItem>();

    private static PrivilegeManage s_instance;
    public static PrivilegeManage instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new PrivilegeManage();

            return s_instance;
        }
    }

    public void Initialize()
    {
        loadPrivilegeAttrs();
    }

    void loadPrivilegeAttrs()
    {
        
        // Entries are stored by ID, so a later item with the same ID replaces the earlier one. A
        // reload overwrites matching IDs but keeps any ID the new list lacks.
        var list = CfgManager.Load<List<PrivilegeItem>>(c_privilege_attrs_filename);
        foreach (var item in list)
        {
            item.init();
            m_dicPrivilege[item.ID] = item;
        }
    }

    /// <summary>
    /// Reloads only when the updated config name matches this manager's file.
    /// </summary>
    void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName.Equals(c_privilege_attrs_filename))
        {
            loadPrivilegeAttrs();
        }
    }


    public PrivilegeItem getPrivilegeItem(int id)
    {
        // The dictionary indexer throws KeyNotFoundException for an ID that was not loaded.
        return m_dicPrivilege[id];
    }

    #region 用户产生服务额外自动奖励
    //给日常任务卡添加额外奖励
    Privilege m_privilegeAward;
    public void setPrivilegeAward(Privilege pri)
    {
        m_privilegeAward = pri;
    }

    //初始化日常任务卡额外奖励
    public void initPrivilegeAward(out Privilege pri)
    {
        // Since pri is an out parameter, every field is written here, which zeroes the whole
        // award.
        pri.coinNumber = 0;
        pri.diamondNumber = 0;
        pri.collectNumber = 0;
        pri.magnetNum = 0;
        pri.shildNum = 0;
        pri.doubleCoinNum = 0;
    }
    #endregion

    //使用特权物品
    /// <summary>
    /// Grants the award's coins, diamonds and magnets, then clears it. Collect, shield and double
    /// coin have no item id in this game.
    /// </summary>
    public void UsePrivilege()
    {
        // Amounts are added as stored. After the reset below, a second call adds nothing until
        // setPrivilegeAward gives a new award.
        DataManager.addCount((int)ItemIDCustom.Coin, m_privilegeAward.coinNumber);
        DataManager.addCount((int)ItemIDCustom.Diamond, m_privilegeAward.diamondNumber);
        DataManager.addCount((int)ItemIDCustom.Magnet, m_privilegeAward.magnetNum);
        initPrivilegeAward(out m_privilegeAward);
    }
}
