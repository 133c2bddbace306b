/*
 * Copies the fields of a level config that the game screen needs, including star conditions,
 * target, icon names, minimum number and level type.
 */
using UnityEngine;
using UTools;

public class ModelLevelGameMessage
{
    public int[] starConditions;
    public int targetID;
    public string unit;
    public string gameRewardTweenIconSpriteName;
    public string iconSpriteName;
    public float minNumber;
    public LevelType levelType;

    public ModelLevelGameMessage(UDataLevelConfig message)
    {
        // One slot per star condition.
        starConditions = DataManagerLevel.getStarCondition(message).ToArray();

        iconSpriteName = message.name;
        targetID = message.levelTarget;
        // Every level gets the same unit string here, whatever its type.
        unit = "秒";

        gameRewardTweenIconSpriteName = message.name;
        minNumber = message.minNumber;
        // The config's numeric levelType is cast straight to the enum, so it must match an enum
        // value.
        levelType = (LevelType)message.levelType;
    }
}
