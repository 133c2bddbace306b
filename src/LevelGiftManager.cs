/*
 * Groups the level gift entries from the "levelGiftCfg" config into a static dictionary keyed by
 * each entry's level. Callers can then look up all entries for a level, or one entry by its
 * 1-based position. The dictionary is rebuilt from scratch on Initialize, and again when
 * OnCfgUpgradeResult receives this config's name. Lookups made before Initialize find no keys and
 * return null.
 */
using System.Collections.Generic;

public class LevelGiftManager
{
    static Dictionary<int, List<LevelGiftItem>> rewardItems = new Dictionary<int, List<LevelGiftItem>>();
    static string CfgName = "levelGiftCfg";
    public static void Initialize()
    {
        LoadCfg();
    }

    private static void LoadCfg()
    {
        rewardItems.Clear();
        foreach (LevelGiftItem item in CfgManager.Load<List<LevelGiftItem>>(CfgName))
        {
            // Entries keep their config order within a level. That order is the position that
            // getRewardItem's progressLevel counts.
            if (!rewardItems.ContainsKey(item.level)) rewardItems[item.level] = new List<LevelGiftItem>();
            rewardItems[item.level].Add(item);
        }
    }

    static void OnCfgUpgradeResult(string name)
    {
        if (name == CfgName)
            LoadCfg();
    }

    public static LevelGiftItem getRewardItem(int level,int progressLevel)
    {
        if (rewardItems.ContainsKey(level))
        {
            // progressLevel is 1-based. For a level with two entries, 2 returns the second. A
            // value of 0, or one above the entry count, throws instead of returning null.
            return rewardItems[level][progressLevel - 1];
        }
        return null;
    }
    public static List<LevelGiftItem> getRewardItems(int level)
    {
        if (rewardItems.ContainsKey(level))
        {
            return rewardItems[level];
        }
        return null;
    }
}

[System.Serializable]
public class LevelGiftItem
{
    public int level = 1;

    public int size;
    public string showName;

    public string spriteName = "";
    public int count = 10;
    public int rewardItemId = 1;
    public int rewardCount = 1;
}
