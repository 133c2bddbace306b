/*
 * Loads the lucky rewards from the LuckyAtts config into a dictionary keyed by ID, and each reward
 * parses its reward string into items as it loads. The current reward ID lives in player prefs
 * with a default of 1. getCurLuckyReward looks that ID up, and setNextLuckReward moves it forward
 * by one. A lookup of an ID that is not loaded returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class LuckyMananger : MonoBehaviour {

    private const string c_fileNameLuck = "LuckyAtts";

    private static LuckyMananger s_instance;
    public static LuckyMananger instance 
    {
        get 
        {
            // Built lazily on first access; init runs once per instance. One made with new compares
            // equal to null, so the reference itself is checked.
            if (ReferenceEquals(s_instance, null))
            {
                s_instance = new LuckyMananger();
                s_instance.init();
            }
            return s_instance;
        }
    }
    private void init()
    {
        LoadConfig();
    }
    void LoadConfig()
    {
        foreach (LuckyReward reward in CfgManager.Load<List<LuckyReward>>(c_fileNameLuck))
        {
            reward.init();
            // A later reward with the same ID replaces the earlier one.
            m_dictLucky[reward.ID] = reward;
        }
    }
    public int getCount()
    {
        return m_dictLucky.Count;
    }
    //通过ID获得奖励
    public LuckyReward getLuckyRewardByID(int ID)
    {
        if (m_dictLucky.ContainsKey(ID))
        {
            return m_dictLucky[ID];
        }
        else
        {
            return null;
        }
    }
    //获得当前奖励
    public LuckyReward getCurLuckyReward()
    {
        if (m_dictLucky.ContainsKey(m_curRewardID))
        {
            return m_dictLucky[m_curRewardID];
        }
        else
        {
            return null;
        }
    }
    //奖励ID增加
    public void setNextLuckReward()
    {
        // Reads the stored ID and writes back that ID plus one, so the step is kept at once.
        m_curRewardID +=1;
    }
    //当前奖励ID
    int m_curRewardID
    {
        get
        {
            return UPlayerUtils.GetInt("LuckyCurRewardID", 1);
        }
        set
        {
            UPlayerUtils.Save("LuckyCurRewardID", value);
        }
    }



    Dictionary<int, LuckyReward> m_dictLucky = new Dictionary<int, LuckyReward>();
}

public class LuckyReward
{
    public int ID = 10;      //概率
    public string reward = "1,100#200,300";
    public List<Item> listItem = new List<Item>();  //物品和数量对应

    public void init()
    {   //1#2#3#4
        // Entries split on '#' and each one is 'id,count', so the default '1,100#200,300' gives
        // the items (1,100) and (200,300). Items are appended without clearing the list, so a
        // second call adds them all again.
        string[] entries = reward.Split('#');
        foreach(string item in entries)
        {
            string[] items = item.Split(',');
            listItem.Add(new Item(int.Parse(items[0]), int.Parse(items[1])));
        }
    }
}
