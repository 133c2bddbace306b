/*
 * Holds the result of a finished level for display: the level config, stars earned, best stars and
 * VIP level. The constructor fills only those values and clears the level name.
 */
using UnityEngine;
using UTools;
using System.Collections.Generic;

public class GameOverMessage
{
    public List<UDataItem>[] Star_Reward;
    public List<UDataItem> VIP_Reward;
    public UDataLevelConfig Full_Message;
    public string[] starTarget;//普通关卡目标
    //星星完成情况
    public int starNumber;
    public int vipLevel;
    public List<UDataItem> rewardItems;
    public int bestStarNum;

    public string showLevelName;

    public GameOverMessage(UDataLevelConfig message, int starNum, int vipLevel, int bestStarNum)
    {
        // A VIP level of 0 is stored as 1, so a caller passing 0 gets 1 in vipLevel, while 2 stays
        // 2.
        if (vipLevel == 0)
        {
            vipLevel++;
        }

        this.starNumber = starNum;
        this.vipLevel = vipLevel;
        this.bestStarNum = bestStarNum;
        Full_Message = message;

        showLevelName = "";
    }

}
