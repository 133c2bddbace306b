using System;
using System.Collections.Generic;

/// <summary>
/// A level as the map shows it, from its row in the level table: the level number, the target
/// text and the star rewards.
/// </summary>
public class ModelLevelMessage
{
    public int levelID;
    public string iconSpriteName;
    public int physicalConsumption;
    private UDataLevelConfig config;

    public ModelLevelMessage(UDataLevelConfig config)
    {
        this.config = config;
        levelID = config.level;
        iconSpriteName = config.iconSpriteName;
    }

    /// <summary>
    /// The target text with the condition of the next star to earn (the last one once all are
    /// earned) in place of {0}.
    /// </summary>
    public string getTargetDescription(int starNum)
    {
        List<int> conditions = DataManagerLevel.getStarCondition(config);
        return string.Format(config.target ?? "", conditions[Math.Min(starNum, conditions.Count - 1)]);
    }

    /// <summary>
    /// Every star's reward items, in star order.
    /// </summary>
    public List<Item> getGiftPackageReward()
    {
        return VipHelp.changeStringToItems(config.starsReward.Replace(',', '#'));
    }
}
