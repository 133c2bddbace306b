/*
 * Keeps a catalogue of level config records keyed by level number and answers questions about the
 * level chosen in curLevelID, for level screens and the end-of-run flow. Initialize or LoadConfig
 * must run before any lookup by curLevelID, and curLevelID must name a loaded level, or the
 * dictionary indexer throws KeyNotFoundException. Star progress and the next level come from
 * ModelLevelCompleteManager, stamina calls go to PhysicalSystem, and rewards are added through
 * DataManager.addCount.
 */
using UnityEngine;
using UTools;
using System;
using System.Collections.Generic;


/// <summary>
/// 持有了一份副本
/// </summary>
public class ModelLevelManager : MonoBehaviour {
    private static ModelLevelManager _instance;

    public static ModelLevelManager instance
    {
        get
        {
            // Finds the first ModelLevelManager in the loaded scenes once and caches it; it stays
            // null while none exists.
            if (_instance == null)
                _instance = UnityEngine.Object.FindObjectOfType<ModelLevelManager>();
            return ModelLevelManager._instance;
        }
    }

    private const string FILE_NAME = "ModelLevelData";

    /// <summary>
    /// ShowAllLevel overwrites this with the number of loaded levels.
    /// </summary>
    private int OPEN_MORE_LEVEL = 3;//最多解锁3个关卡


    /// <summary>
    /// Keyed by each config's level field; a later record with the same level replaces the earlier
    /// one.
    /// </summary>
    Dictionary<int, UDataLevelConfig> m_dictMessages = new Dictionary<int, UDataLevelConfig>();

    private ModelLevelManager() { }

    private bool isDebug = false;
    [ContextMenu("测试")]
    public void Test()
    {

        isDebug = true;
    }

    [ContextMenu("显示全部关卡")]
    public void ShowAllLevel()
    {
        OPEN_MORE_LEVEL = m_dictMessages.Count;
    }

    public int getLevelNumber()
    {
        return m_dictMessages.Count;
    }

    //关卡通过的真是数据UDataLevelConfig

    public UDataLevelConfig getModelLevelMessage()
    {
        // Unlike the overload that takes a level, this throws when curLevelID is missing,
        // including the default of 0.
        return m_dictMessages[curLevelID];
    }


    public UDataLevelConfig getModelLevelMessage(int level)
    {

        if (m_dictMessages.ContainsKey(level))
        {
            return m_dictMessages[level];
        }
        else
        {
            return null;
        }
    }

    public UDataLevelConfig getLevelShowMessage()
    {
        return m_dictMessages[curLevelID];
    }

    public ModelLevelGameMessage getModelLevelGameMessage()
    {
        return new ModelLevelGameMessage(m_dictMessages[curLevelID]);
    }

    public EnterGameResult CheckCanGame(bool usePhysic, int costPhy)
    {
        // Returns Success whatever the arguments are.
        return EnterGameResult.Success;
    }

    public int getNextChanllegeLevel()
    {
        return ModelLevelCompleteManager.instance.NextChallengeLevel();
    }


    public ChallengeFailedResultMessage challengeFailed(int resultNum)
    {
        return new ChallengeFailedResultMessage(m_dictMessages[curLevelID], resultNum);
    }

    /// <summary>
    /// Counts as failed when the result meets none of the star conditions.
    /// </summary>
    public bool isChallegeFail(int resultNum)
    {
        // The star count is worked out from the current level's config and the given result.
        int starNum = DataManagerLevel.getResultStarNum(m_dictMessages[curLevelID], resultNum);
        return starNum == 0;
    }

    public GameOverMessage gameOverAndGetReward(int resultNum, bool isNormal,
        bool isSuccess = true, bool isGetReward = true)
    {
        UDataLevelConfig level = m_dictMessages[curLevelID];
        // The star count comes from the player prefs key, not from resultNum.
        int starNum = UPlayerUtils.GetInt("KaiJiaCurStar", 0);
        // The last argument is the best star count stored before this run.
        GameOverMessage result = new GameOverMessage(level, starNum, getPlayerVipLevel(), getLevelStarNumer(curLevelID));

        //总的物品奖励
        if (starNum == 0)
        {
            result.rewardItems = new List<UDataItem>();
        }
        else
        {
            result.rewardItems = new List<UDataItem>();
            if (isGetReward) getRewardByItems(result.rewardItems);
            //星级奖励
            for (int i = getLevelStarNumer(curLevelID); i < starNum; i++)
            {
                getRewardByItems(DataManagerLevel.getStarReward(m_dictMessages[curLevelID])[i]);
            }
        }
        // True when the first star condition value is larger than the second.
        bool canRefresh = DataManagerLevel.getStarCondition(level)[0] > DataManagerLevel.getStarCondition(level)[1];//时间条件为真则可以刷新

        bool isOpenNext = true;
        // Progress is recorded only for normal, successful runs.
        if (isNormal && isSuccess)
        {
            ModelLevelCompleteManager.instance.UpdateMessage(resultNum, starNum, canRefresh,isOpenNext);
        }

        return result;
    }

    public void getVIPModelLevelReward()
    {
        if (getPlayerVipLevel() > 0)
        {
            Debug.LogError("----提示王五---接口写好好记得打开VIP接口");
        }
    }

    public int getAllStarNumbers()
    {
        return ModelLevelCompleteManager.instance.GetAllStarNumber();
    }

    /// <summary>
    /// 体力开启业务
    /// </summary>
    /// <returns></returns>
    public int getPhysicalNumber()
    {
        return PhysicalSystem.instance.getPhysicalPoint();
    }

    public int getMaxPhysicalNumber()
    {
        return PhysicalSystem.instance.getPhysicalLimit();
    }

    public string getRemainTimeForRecoverPhysicalString()
    {
        // Turns seconds into minutes and two-digit seconds, so 125 becomes "2:05".
        return (PhysicalSystem.instance.getPhysicalRecoverRemainTime() / 60).ToString("D1") + ":" + (PhysicalSystem.instance.getPhysicalRecoverRemainTime() % 60).ToString("D2");
    }

    public int getRemainTimeForRecoverPhysicalInt()
    {
        return PhysicalSystem.instance.getPhysicalRecoverRemainTime();
    }

    public bool buyPhysical(int point)
    {
        return PhysicalSystem.instance.buyPhysicalByPoint(point);
    }

    public bool buyPermanent()
    {
        return PhysicalSystem.instance.buyPermanent();
    }

    public bool isPermanent()
    {
        return PhysicalSystem.instance.isPermanent();
    }



    public void Initialize()
    {
        LoadConfig();
    }

    /// <summary>
    /// Fills the catalogue from the level table, by level number.
    /// </summary>
    public void LoadConfig()
    {
        // Clearing first means a reload drops levels that are no longer in the table.
        m_dictMessages.Clear();
        ModelLevelConfig.getInstance();
        foreach (UDataLevelConfig config in UDataManager.Find<UDataLevelConfig>())
        {
            m_dictMessages[config.level] = config;
        }
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        // Only an update of the ModelLevelData table triggers a reload.
        if (cfgName == FILE_NAME)
        {
            LoadConfig();
        }
    }

    private int getLevelStarNumer(int level)
    {
        // This is the stored best, not the result of the current run.
        return ModelLevelCompleteManager.instance.GetStarNum(level);
    }

    public void getRewardByItems(List<UDataItem> items)
    {
        foreach (UDataItem item in items)
        {
            getRewardByItems(item);
        }
    }

    /// <summary>
    /// Adds the item's value to its count.
    /// </summary>
    public void getRewardByItems(UDataItem item)
    {
        // Adds item.value to the count held under item.id.
        DataManager.addCount(item.id, item.value);
    }

    public int getPlayerVipLevel()
    {
        return VIPManager.getVipLevel();
    }

    private int curLevelID = 0;
    public int CurLevelID { get { return curLevelID; } set { curLevelID = value; } }
    /// <summary>
    /// 是否是主线关卡
    /// </summary>
    public bool IsNormalLevel { get { return curLevelID < 500;} }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Gives two fewer than the number of loaded levels, so 10 levels give 8, and fewer than two
    /// give a negative number.
    /// </summary>
    public int getLevelCount() { return m_dictMessages.Count - 2; }
}
