/*
 * Holds one online reward entry whose reward pools arrive as strings. anaylseData parses the
 * normal and double pools into lists of item groups, and the getters then pick one group at
 * random. anaylseData must run before either getter, because the parsed lists are not serialized
 * and start out null.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnlineRewardData
{
    public int index;
    public int time;//每个宝箱相隔时间
    public string rewards;//奖励池 多组
    public string doubleRewards;//双倍奖励池 多组
    public int payDoubleID;//付费翻倍档位
    [System.NonSerialized]
    List<List<Item>> onlineRewards;
    [System.NonSerialized]
    List<List<Item>> onlineDoubleRewards;

    public void anaylseData()
    {
        onlineRewards = explainString(rewards);
        onlineDoubleRewards = explainString(doubleRewards);
    }

    public List<Item> getRewards()
    {
        // Random.Range with int arguments excludes the upper bound, so any index from 0 to Count-1
        // can be picked.
        return onlineRewards[Random.Range(0, onlineRewards.Count)];
    }

    public List<Item> getDoubleRewards()
    {
        return onlineDoubleRewards[Random.Range(0, onlineDoubleRewards.Count)];
    }

    private List<List<Item>> explainString(string rewards)
    {
        List<List<Item>> result = new List<List<Item>>();
        // Groups are split by '#', items by ',', and each item is "type_count". For example,
        // "1_100,2_5#3_1" gives [(1,100),(2,5)] and [(3,1)]. A malformed number makes int.Parse
        // throw.
        string[] groups = rewards.Split('#');
        foreach (string group in groups)
        {
            List<Item> rewardItems = new List<Item>();
            string[] entries = group.Split(',');
            foreach (string entry in entries)
            {
                int type = int.Parse(entry.Split('_')[0]);
                int count = int.Parse(entry.Split('_')[1]);
                rewardItems.Add(new Item(type, count));
            }
            result.Add(rewardItems);
        }
        return result;
    }
}
