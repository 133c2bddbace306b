/*
 * Parses item strings of '#'-separated "id_count" pairs into Item lists and gives today's
 * midnight. The file also holds the enums and interfaces shared by the level and VIP screens:
 * entry results, level status, difficulty, logging IDs, rewards, UI modes and buffs, plus the
 * ModelLevelInterface and VIPInf contracts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class VipHelp
{
    /// <summary>
    /// "id_count#id_count" as Items, e.g. "2_500#1_20".
    /// </summary>
    public static List<Item> changeStringToItems(String str)
    {
        List<Item> itemList = new List<Item>();
        foreach (string one in changeStringToStrings(str))
        {
            // Empty segments come from empty input or stray separators. An empty string splits to
            // one empty segment and gives an empty list, and "3_1#" gives the single Item(3,1).
            if (one.Length == 0) continue;
            string[] idCount = one.Split('_');
            // A segment with no '_' throws IndexOutOfRangeException on idCount[1]. Non-numeric
            // parts make int.Parse throw FormatException, and anything after a second '_' is
            // ignored.
            itemList.Add(new Item(int.Parse(idCount[0]), int.Parse(idCount[1])));
        }
        return itemList;
    }
    public static List<string> changeStringToStrings(String str)
    {
        List<string> list = new List<string>();
        // Split keeps empty entries, so "a##b" gives three strings with an empty middle one; a
        // null str throws NullReferenceException here.
        list.AddRange(str.Split('#'));
        return list;
    }
    /// <summary>
    /// 获得今天00：00：00的时间
    /// </summary>
    /// <returns></returns>
    public static DateTime getToday()
    {        
        DateTime nowDataTime = DateTime.Now;
        // Uses the local clock from DateTime.Now; the result has DateTimeKind.Unspecified and a
        // zero time of day.
        return new DateTime(nowDataTime.Year, nowDataTime.Month, nowDataTime.Day);
    }
}
/// <summary>
/// 掉落类型
/// </summary>
public enum DropType
{
    /// <summary>
    /// No explicit values, so Coin is 0 through PetGift at 3; inserting a member shifts the later
    /// numbers.
    /// </summary>
    Coin,
    Prop,
    Diamond_Pay,
    PetGift
}
[System.Serializable]
public enum EnterGameResult
{
    /// <summary>
    /// Serializable with fixed numbers; renumbering would change the meaning of values already
    /// stored as integers.
    /// </summary>
    Success = 0,            //成功进入关卡
    Last_Level_Not_Complete = 1,    //前置关卡未完成
    Lock_Physical = 2,   //关卡被体力值锁住
    Lock_Star = 3,       //关卡被星级锁住
}
public enum LevelCompleteType
{
    Distance = 0,
    Time = 1,
}
public enum LevelStatue
{
    Close = 0,
    Open,
    Lock
}
[System.Serializable]
public enum ModeDegree
{
    Easy=0,
    Normal,
    Hard
}
public enum ModelLevelButtonID
{
    /// <summary>
    /// The numbers are explicit and have gaps, such as 15 to 17; a member added without a value
    /// takes the previous one plus one, e.g. 42 after 41.
    /// </summary>
    选关界面无尽按钮 = 13,
    星级奖励按钮 = 14,
    选关界面十连抽按钮 = 15,
    关卡描述领取VIP按钮 = 17,
    关卡描述我要变强按钮 = 18,
    关卡结算领取VIP按钮 = 28,
    关卡结算升级按钮 = 29,
    关卡按钮 = 38,
    VIP卡牌 = 40,
    领取全部按钮 = 41,
}
public interface ModelLevelInterface
{
    void PurchaseDiamond();
    void PurchaseCoin();

    void EnterModelLevel();

    void EndEndless();
    void GameOver();

    /// <summary>
    /// A default on an interface parameter applies only to calls made through ModelLevelInterface;
    /// calls on the implementing class use that class's own default, if any.
    /// </summary>
    void OnGameOver(int exitTo, int index = 2);

    void UpdatePlayer(bool isFirstTime);

    void ContinueGame();

    void ChallengeZeroStar();

    bool shouldShowHelp();

    void GamePanelOnClose();

    void SendGameOverLog(bool result);

    void StopBGMWhenModelLevelGameOver();

    void BackModelLevelListAndShow();

    void PlayGameResultVoice();

    void PlayMusic(PlayMusicID type);
    
    void OnReachStar(int star);

    void ShowPropUI();
    int GetCoinAdd(bool withAdd);
    void BackToMenu();
    bool ShowFingerInButton();

    bool ShowUpgradeBtnInLevelDesc(int level);

    void ShowUpgradeAll();

    bool DropBox();

    string GetDropBoxRate();

    float getRewardNumic();
    float getRewardRate();
    float getLettryFreeNumic();
    void startSpeak(int speakId, CallBack_Void_B c);
    bool isSpeak(int speakId);
    void clearAllStar();
    void ShowNotice(string message, string payAnnotate, CallBack_Void_B onPageResult);
    Item GetCardVipReward();
    string GetPayItemAnnotate(PayConfigItem payItem);
    void showSecondGame();
    int getCurRoleID();
    void setGameBuyShow(bool bl);
    bool isGameBuyShow();
    void ShowGameBuy(int id, int type);
    int getGameBuyID();
    void setGameBuyID(int id);
    void ShowGameBuyRole(int id, int type);
    bool ShowBallonPackage(CallBack_Void_B c);
    void ShowUIMain();
    void ShowVIP(PayPosCustom payPos, int l, int d);
    void ShowCompanion(bool isGame, CallBack_Void callback);
    void HideGameRun();
    void RefreshResultButton(ButtonPayConfig b1, ButtonPayConfig b2, Vector3 b1Start, Vector3 b1One, string b2S);
    float CalcRewardResult(float rewardNum);
    float CalcScoreResult();
    int CalcLuckyResult();
    void treasureOpen(GameObject obj, CallBack_Void callback, bool isStop, bool isParticle);
    void tresureInit(GameObject obj);
    float CalcDropPrababityResult(float v);
    int CalcDropAddResult(int v);
    bool isShowFragment(List<Item> list,GameObject normal,GameObject fragment);
    void PlayGameFishAudio(bool isSuccess);
    bool isGuiding(GameObject obj);
    void ShowGuidNextStep(GameObject obj);
    void showPackage(GameObject obj, float f);
    void RefreshModelButton(GameObject mb);
    bool isShoot(int level);
    void ShowFishGame();
    void ShowResultUnlockUpgrade(int index);
    void ShowRoleCompaionPet(ModelLevelReward reward,int level);
    bool isShowStrenth();
    void ShowStrenth(CallBack_Void callback1,CallBack_Void callback2);
    void initModel(GameObject obj, Item itemID);
    void setParticle(GameObject obj, int layer);
    void HideSpeak();
    void modelLevelPushHlper(GameObject obj, bool isRole, string start, CallBack_Void callback);
    bool isTouchEnmey();
    void ShowPackageRole();
    void StopUIAudio();
    bool isRun();
    void ShowPushpackage();
    void ShowRandomPackage();
}
public enum ModelLevelPageID
{    
    大地图 = 7,
    关卡描述界面 = 20,
    关卡结算界面 = 21,
    翻牌界面 = 22,    
}
public enum PlayMusicID
{
    获得奖励,
    切换界面,
    按钮点击,
    返回按钮
}
[System.Serializable]
public struct Privilege
{
    /// <summary>
    /// Value type, so copies are independent, and a default Privilege has every count at 0.
    /// </summary>
    public int coinNumber;
    public int diamondNumber;
    public int collectNumber;
    public int magnetNum;
    public int shildNum;
    public int doubleCoinNum;
}
enum RewardType
{
    None = 0,
    Weapon = 1,
    Normal = 2,
}
[System.Serializable]
public enum UIModeType
{
    /// <summary>
    /// Numbering starts at 1, so default(UIModeType) is 0, which matches no named member.
    /// </summary>
    NormalShow = 1,
    TimeAdd = 2,
    TimeLimit = 3,
    PropRace = 4
}
public enum VIPButtonID
{
    /// <summary>
    /// ID type taken by VIPDebugLog.SendButtonLog.
    /// </summary>
    VIP领取按钮 = 19,
}
public interface VIPInf
{
    bool GetShowFingerInButton();
    bool GetCloseAllColliderInVIPUI();

    /// <summary>
    /// Every implementation must assign both levelFlag and isDefault before returning, as out
    /// parameters require.
    /// </summary>
    GameObject RefreshModel(int itemId, int level, bool isNew, out string levelFlag, out bool isDefault);

    string GetAdditionDesc(int additionId);

    int getAdditionresurrection();
}
public enum VIPPageID
{
    /// <summary>
    /// ID type taken by VIPDebugLog.SendPageLog.
    /// </summary>
    VIP界面 = 15,
}

/// <summary>
/// 视频播放完毕回调
/// </summary>
enum VideoEndType
{
    /// <summary>
    /// 视频放视完毕
    /// </summary>
    CLIP = 0,
    /// <summary>
    /// 视频放视失败
    /// </summary>
    ERROR = 1,
    /// <summary>
    /// 正常播放完毕
    /// </summary>
    END = 2,
};
public enum VipBuff
{
    Coin_Add = 0,
    Classic_Model_Score_Add = 1,
    Prop_Time_Add = 2,
}
public enum levelTypeInUI
{
    /// <summary>
    /// Numbering starts at 1, so a zero value names no level type.
    /// </summary>
    GetPickup = 1,
    GetProp  = 2,
    GetObstacle = 3,
    RunDistance = 4,
    RunTime = 5,
    KillBoss = 6,
    CatchNPC = 7,
    CatchRide = 8,
    BuffPropMatch = 9,
    BossWar = 10,
    GetCoin = 11,
    
}
