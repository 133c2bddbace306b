/*
 * Holds one level's reward items, parsed from 'id_count' entries joined by '#', and a claimed flag
 * stored in player prefs for each level ID. init must run before getReward or listItem are used.
 * getReward adds each item's count to the player's counts and then marks the reward as claimed, so
 * later calls add nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelLevelReward
{
    public int LevelID;
    List<Item> _listItem;

    public string RewardItem = "2_500#1_20";

    public void init()
    {
        _listItem = new List<Item>();
        string[] entries = RewardItem.Split('#');
        foreach(string item in entries)
        {
            // The default '2_500#1_20' gives the items (2,500) and (1,20).
            string[] items = item.Split('_');
            _listItem.Add(new Item(int.Parse(items[0]), int.Parse(items[1])));
        }
        
    }
    /// <summary>
    /// 奖励是否领取
    /// </summary>
    public bool isGet
    {
        get
        {
            return UPlayerUtils.GetInt("ModelLevelReward" + LevelID, 0) == 1;
        }
        set
        {
            UPlayerUtils.Save("ModelLevelReward" + LevelID, value ? 1 : 0);
        }
    }
    public List<Item> listItem
    {
        get
        {
            return _listItem;
        }
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void getReward()
    {
        if (isGet) return;
        foreach (Item item in _listItem) DataManager.addCount(item.id, item.Count);
        isGet = true;
    }
}
